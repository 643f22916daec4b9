/*
 * Represents a fax recipient as a number with an optional name, and converts between text and
 * recipients. Parse accepts a bare number or "name <number>" using the two shared regexes at the
 * end of the class. ParseLots parses a comma- or semicolon-separated list, and the static ToString
 * joins recipients back.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;

namespace VelroVia.FaxOut.Entities
{
    public class Contact
    {
        private string _number;
        private string _name;

        public Contact()
        {
        }
        /// <summary>
        /// Number must not be null, since Trim is called on it; the name is kept as given, and
        /// Parse passes null for bare numbers.
        /// </summary>
        public Contact(string number, string name)
        {
            // leave out whitespace and parentheses and dashes
            _number = number.Trim().Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "");
            _name = name;
        }

        public string Number { get { return _number; } set { _number = value; } }
        public string Name { get { return _name; } set { _name = value; } }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name))
                return Number.Replace(" ", "");
            return Name.Trim() + " <" + Number.Replace(" ", "") + ">";
        }

        public bool IsValid
        {
            get
            {
                // The regex allows only digits, whitespace, '+' and '|', so a number set through
                // Number with dashes makes this false.
                return !string.IsNullOrEmpty(_number) && numberOnly.IsMatch(_number);
            }
        }

        public static bool IsValidFaxNumber(string nr)
        {
            // Unlike IsValid, this also requires at least six characters.
            return nr.Length > 5 && numberOnly.IsMatch(nr);
        }

        public static Contact Parse(string src)
        {
            // Length is checked before trimming, so surrounding spaces count toward the minimum.
            if (src.Length < 5)
            {
                return null;
            }

            string s = src.Trim();

            if (numberOnly.IsMatch(s.Trim()))
            {
                string nr = numberOnly.Match(s).Groups["number"].Value;
                return new Contact(nr, null);
            }
            else if (numberAndName.IsMatch(s))
            {
                // For "Sales <0123456>" the name is "Sales " with its trailing space, which
                // ToString trims later.
                GroupCollection groups = numberAndName.Match(s).Groups;
                return new Contact(groups["number"].Value, groups["name"].Value);
            }
            return null;
        }

        public static Contact[] ParseLots(string list)
        {
            string[] tmprecipients = list.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<Contact> recipients = new List<Contact>();
            foreach (string nr in tmprecipients)
            {
                Contact r = Parse(nr.Trim());
                // One unparsable entry makes the whole result null; an empty list gives an empty
                // array.
                if (r == null)
                {
                    return null;
                }
                recipients.Add(r);
            }
            return recipients.ToArray();

        }
        public static string ToString(Contact[] recipients)
        {
            var sb = new StringBuilder();
            foreach (var t in recipients)
            {
                sb.Append(t.ToString() + "; ");
            }
            // Trim removes only the last space, so two recipients give "Sales <0123>; 456789;".
            return sb.ToString().Trim();
        }

        private static Regex
            numberOnly = new Regex(@"^(?'number'[\d+|\s+]+)$"),
            numberAndName = new Regex(@"^(?'name'.+)<(?'number'[\d+|\s+]+)>$");
    }
}
