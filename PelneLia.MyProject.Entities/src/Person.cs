using System.Security;
using System.Text;

namespace PelneLia.MyProject.Entities
{
    /// <summary>
    /// A simple person object that represents a person.
    /// </summary>
    public class Person
    {
        private string m_name;
        private int m_age;
        private string m_email;

        /// <summary>
        /// C'tor taking name, age and email as parameters.
        /// </summary>
        public Person(string name, int age, string email)
        {
            Name = name;
            Age = age;
            Email = email;
        }

        #region Properties
        /// <summary>
        /// Gets and sets the Email property.
        /// </summary>
        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        /// <summary>
        /// Gets and sets the Age property.
        /// </summary>
        public int Age
        {
            get { return m_age; }
            set { m_age = value; }
        }

        /// <summary>
        /// Gets and sets the Name property.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        #endregion

        /// <summary>
        /// Render the state of an instance as an XML string.
        /// </summary>
        public string ToXml()
        {
            // 150 is only the starting capacity; longer output grows the buffer.
            StringBuilder strBuilder = new StringBuilder(150);
            strBuilder.Append("<Person>");
            // Escape turns &, <, >, " and ' into entities, so "Bob & Al" becomes "Bob &amp; Al". A
            // null Name or Email gives null, which appends nothing and leaves an empty element.
            strBuilder.Append("<Name>").Append(SecurityElement.Escape(Name)).Append("</Name>");
            // An int holds no markup characters, so it is appended unescaped.
            strBuilder.Append("<Age>").Append(Age).Append("</Age>");
            strBuilder.Append("<Email>").Append(SecurityElement.Escape(Email)).Append("</Email>");
            strBuilder.Append("</Person>");
            return strBuilder.ToString();
        }
    }
}
