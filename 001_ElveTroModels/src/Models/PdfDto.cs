/*
 * Internal class with no members, so it carries no data.
 */
namespace ElveTro.Models
{
    class PdfDto
    {
    }
}
