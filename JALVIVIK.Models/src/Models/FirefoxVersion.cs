/*
 * Groups an Id and Name with the Asset list read from JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace JALVIVIK.Models.Models
{
    public class FirefoxVersion
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<Asset> Assets { get; set; }
    } 
}
