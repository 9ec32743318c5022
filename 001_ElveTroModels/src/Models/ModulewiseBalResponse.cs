/*
 * Response pairing a list of per-module balances with a status.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class ModulewiseBalResponse
    {
        public List<ModulewiseBalance> ModulewiseBals { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }
}
