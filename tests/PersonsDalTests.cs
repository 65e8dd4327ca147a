/*
 * xUnit creates a new instance for each test, so the constructor gives every test its own SQLite
 * temp file. It builds the schema from Persons.sql and inserts two rows. The tests then check
 * Person.ToXml and PersonsDal's list, XML and email lookup against those rows.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using PelneLia.DataAccess;
using PelneLia.MyProject.DataAccessLayer;
using PelneLia.MyProject.Entities;
using Xunit;

namespace PelneLia.MyProject.Tests
{
    /// <summary>
    /// Runs each job on a new SQLite file made from sql/Persons.sql with two persons.
    /// </summary>
    public class PersonsDalTests
    {
        const string Ann = "<Person><Name>Ann</Name><Age>30</Age><Email>a@b.c</Email></Person>";
        /// <summary>
        /// Bob's name contains an ampersand, so this expected XML checks that ToXml escapes it as
        /// &amp;amp;.
        /// </summary>
        const string Bob = "<Person><Name>Bob &amp; Al</Name><Age>41</Age><Email>b@b.c</Email></Person>";

        public PersonsDalTests()
        {
            ProviderFactory.Factory = SqliteFactory.Instance;
            // Path.GetTempFileName creates an empty file, which SQLite opens as a new, empty
            // database.
            ProviderFactory.ConnectionString = "Data Source=" + Path.GetTempFileName();
            using (SqliteConnection connection = new SqliteConnection(ProviderFactory.ConnectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                // The script and the INSERT run as one ExecuteNonQuery, so Persons.sql must create
                // a Persons table with name, age and email columns in that order.
                command.CommandText = File.ReadAllText("Persons.sql")
                    + "INSERT INTO Persons VALUES ('Ann', 30, 'a@b.c'), ('Bob & Al', 41, 'b@b.c');";
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ToXmlRendersThePerson()
        {
            Assert.Equal(Ann, new Person("Ann", 30, "a@b.c").ToXml());
        }

        [Fact]
        public void GetPersonsListReadsEveryRow()
        {
            List<Person> persons = PersonsDal.GetPersonsList();
            Assert.Equal(2, persons.Count);
            // Index 1 is Bob only if rows come back in insertion order.
            Assert.Equal(Bob, persons[1].ToXml());
        }

        [Fact]
        public void GetPersonsXmlWrapsEveryRow()
        {
            // Expects both rows in insertion order inside one Persons element, with nothing
            // between them.
            Assert.Equal("<Persons>" + Ann + Bob + "</Persons>", PersonsDal.GetPersonsXml());
        }

        [Fact]
        public void IsPersonExistsMatchesTheEmail()
        {
            Assert.True(PersonsDal.IsPersonExists("b@b.c"));
            Assert.False(PersonsDal.IsPersonExists("c@b.c"));
        }
    }
}
