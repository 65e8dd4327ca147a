/*
 * Reads the Name, Age and Email columns of the Persons table and returns them either as Person
 * objects or as one XML string, and checks by email whether a row exists. The list and XML methods
 * share one SELECT command and pass a reader callback to DalServices.ExecuteReader, which returns
 * the callback's result. The existence check runs a parameterized count through ExecuteScalar.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using PelneLia.MyProject.Entities;
using PelneLia.DataAccess;

namespace PelneLia.MyProject.DataAccessLayer
{
  public static class PersonsDal
  {
    /// <summary>
    /// Builds a fresh command on each call and has no WHERE clause, so every row is read.
    /// </summary>
    static IDbCommand GetSimpleRetrieveCommand()
    {
        IDbCommand dbcmd = ProviderFactory.CreateCommand();
        dbcmd.CommandText = "SELECT Name,Age,Email FROM Persons";
        dbcmd.CommandType = CommandType.Text;
        return dbcmd;
    }

    public static List<Person> GetPersonsList()
    {
      IDbCommand dbCommand = GetSimpleRetrieveCommand();
      #region Reader Code

      return DalServices.ExecuteReader<List<Person>>(dbCommand,
      delegate(IDataReader r)
      {
        List<Person> list = new List<Person>();
        while (r.Read())
        {
          Person p = new Person(r["Name"].ToString(), Convert.ToInt32(r["Age"]), r["Email"].ToString());
          list.Add(p);
        }
        return list;
      });
      #endregion
    }

    public static string GetPersonsXml()
    {
      IDbCommand dbCommand = GetSimpleRetrieveCommand();
      #region Reader Code
      return DalServices.ExecuteReader<string>(dbCommand,
      delegate(IDataReader r)
      {
        StringBuilder sb = new StringBuilder(500);
        // With zero rows the result is just the empty Persons element pair.
        sb.Append("<Persons>");
        while (r.Read())
        {
          Person p = new Person(r["Name"].ToString(), Convert.ToInt32(r["Age"]), r["Email"].ToString());
          sb.Append(p.ToXml());
        }
        sb.Append("</Persons>");
        return sb.ToString();
      });
      #endregion
    }

    public static bool IsPersonExists(string email)
    {
        IDbCommand dbCommand = ProviderFactory.CreateCommand();
        // The email is bound as a parameter of up to 150 characters, not concatenated into the SQL
        // text.
        dbCommand.CommandText = "SELECT count(*) FROM Persons WHERE Email=@Email";
        IDbDataParameter emailParam = ProviderFactory.CreateDataParameter("Email", DbType.String, 150);
        emailParam.Value = email;
        dbCommand.Parameters.Add(emailParam);
        int count = DalServices.ExecuteScalar<int>(dbCommand);
        // Any count above zero counts as existing, so duplicate emails also return true.
        return count > 0;
    }
  }
}
