/*
 * Plain record for one post, filled from JSON by matching property names.
 */
namespace OblaVo.ViewModels
{
    public class BlogData
    {
        public int Id { get; set; }
        public int UseId { get; set; }
        public string Title { get; set; }
        public string Body { get; set; }
    }
}
