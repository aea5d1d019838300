/*
 * Maps a type string to a handler: "sql" in any letter case gives a SqlHandler, and any other
 * value, including null, gives null.
 */
using System;

namespace Alvivia.Powershell.Application
{
    public abstract class ApplicationFactory
    {
        public static ApplicationFactory GetObject(string type)
        {
            if (String.Equals("sql", type, StringComparison.OrdinalIgnoreCase))
            {
                return new SqlHandler();
            }

            return null;  //null will act as exception
        }

        public abstract void ProcessGivenInstance(bool searchOnLocalHost = true);

        public abstract void ProcessGivenDbNames(bool searchOnLocalHost = true);
    }
}
