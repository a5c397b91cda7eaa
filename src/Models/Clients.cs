/*
 * Wraps a client list, created empty so it starts non-null.
 */
using System.Collections.Generic;

namespace TelriNor.Models
{
    public class Clients
    {
        public Clients()
        {
            ClientsList = new List<Client>();
        }

        public List<Client> ClientsList { get; set; }
    }
}
