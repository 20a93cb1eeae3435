/*
 * Placeholder class with only an empty constructor and no state.
 */
using UnityEngine;

namespace M2
{
    public class Server
    {
        public Server()
        {

        }

    }
}
