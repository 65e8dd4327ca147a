using System;
using Microsoft.Data.Sqlite;
using PelneLia.DataAccess;
using PelneLia.MyProject.DataAccessLayer;
using PelneLia.MyProject.Entities;

namespace PelneLia.MyProject.Example
{
    /// <summary>
    /// Sets ProviderFactory to the SQLite file given and prints what PersonsDal reads from it.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Set before any PersonsDal call, since those read the shared ProviderFactory.
            ProviderFactory.Factory = SqliteFactory.Instance;
            // args[0] is the SQLite file path and args[1] the email to look up. Fewer arguments
            // throw IndexOutOfRangeException.
            ProviderFactory.ConnectionString = "Data Source=" + args[0];
            foreach (Person person in PersonsDal.GetPersonsList())
            {
                Console.WriteLine(person.Name + ", " + person.Age + ", " + person.Email);
            }
            Console.WriteLine(PersonsDal.GetPersonsXml());
            Console.WriteLine(PersonsDal.IsPersonExists(args[1]));
        }
    }
}
