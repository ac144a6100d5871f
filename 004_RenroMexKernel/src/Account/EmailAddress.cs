namespace RenroMex.Kernel.Account
{
    using System;
    using System.Diagnostics.Contracts;
    using System.Runtime.Serialization;
    using Domain;
    using Extensions;

    /// <summary>
    /// EmailAddress Value object
    /// </summary>
    [Serializable]
    [DataContract]
    public class EmailAddress : ValueObject<EmailAddress>, IComparable<EmailAddress>, IComparable
    {
        /// <summary>
        /// Username, Domain and Value are all serialized; the order they are applied on
        /// deserialization decides the final state, since each setter rewrites Value.
        /// </summary>
        [DataMember]
        public string Username
        {
            get { return this.username; }
            // Setting a part keeps Value in step as "username@domain"; no validation is applied
            // here.
            set { UpdateValue(value, this.domain); }
        }

        [DataMember]
        public string Domain
        {
            get { return this.domain; }
            set { UpdateValue(this.username, value); }
        }

        /// <summary>
        /// the value of the email address
        /// </summary>
        [DataMember]
        public string Value
        {
            get { return this.value; }
            // Text that cannot be parsed is ignored and the previous parts remain.
            set 
            {
                EmailAddress address;
                if(!TryParse(value, out address))
                {
                    return;
                }
                UpdateValue(address.Username, address.Domain);
            }
        }

        private void UpdateValue(string newUsername, string newDomain)
        {
            this.username = newUsername;
            this.domain = newDomain;
            // Value is always rebuilt from the parts, so it cannot drift from Username and Domain.
            this.value = ToString();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddress"/> class.
        /// </summary>
        /// <param name="username">The username of the email.</param>
        /// <param name="domain">The domain of the email.</param>
        public EmailAddress(string username, string domain)
        {
            //// NOTE: Contracts do not allow calling methods or constructors (but allow properties).
            if(string.IsNullOrWhiteSpace(username) || username.Contains("@"))
            {
                throw new ArgumentException("Invalid username", "username");
            }
            if(string.IsNullOrWhiteSpace(domain) || domain.Contains("@"))
            {
                throw new ArgumentException("Invalid domain", "domain");
            }
            // Checks above ran on the untrimmed input; the trimmed parts are what is stored.
            this.Username = username.SafeTrim();
            this.Domain = domain.SafeTrim();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EmailAddress"/> class.
        /// </summary>
        /// <param name="value">The value of the email.</param>
        public EmailAddress(string value)
        {
            //// NOTE: Contracts do not allow calling methods or constructors (but allow properties).
            if(string.IsNullOrWhiteSpace(value))
            {
                // Blank input leaves every field null, and ToString then gives "@".
                return;
            }

            // Throws ArgumentException for text without exactly one inner "@".
            var parsedEmailAddress = EmailAddress.Parse(value);
            UpdateValue(parsedEmailAddress.Username, parsedEmailAddress.Domain);
        }

        /// <summary>
        /// Prevents a default instance of the <see cref="EmailAddress"/> class from being created.
        /// </summary>
        private EmailAddress()
        {
        }
        #region Public

        /// <summary>
        /// Parses the specified value to an EmailAddress value object
        /// </summary>
        /// <param name="stringValue">The value to parse.</param>
        /// <returns></returns>
        public static EmailAddress Parse(string stringValue)
        {
            EmailAddress email;
            var result = TryParse(stringValue, out email);
            if (!result)
            {
                throw new ArgumentException();
            }
            return email;
        }

        /// <summary>
        /// Checks if a string can be parsed in an EmailAddress value object
        /// </summary>
        /// <param name="stringValue">the value to check</param>
        /// <returns><c>true</c> if the value is an email address <c>false</c> otherwise</returns>
        public static bool CanParse(string stringValue)
        {
            EmailAddress email;
            return EmailAddress.TryParse(stringValue, out email);
        }

        /// <summary>
        /// Parses the specified value.
        /// </summary>
        /// <param name="stringValue">The value.</param>
        /// <param name="outEmail">The email address value object created from the string</param>
        /// <returns><c>true</c> if the value was parsed succesfully, <c>false</c> otherwise </returns>
        public static bool TryParse(string stringValue, out EmailAddress outEmail)
        {
            outEmail = null;
            //// NOTE: Contracts do not allow calling methods or constructors (but allow properties).
            if(string.IsNullOrWhiteSpace(stringValue))
            {
                return false;
            }

            stringValue = stringValue.Trim();
            var atIndex = stringValue.IndexOf("@", StringComparison.Ordinal);
            // Rejects "@" at the start or end and any second "@"; for example "a@b" passes with
            // atIndex 1, while "@b", "a@" and "a@b@c" fail.
            if (atIndex < 1 || atIndex == stringValue.Length - 1 || stringValue.IndexOf("@", atIndex + 1, StringComparison.Ordinal) > -1)
            {
                return false;
            }

            // This constructor can still throw when the part before or after "@" is only
            // whitespace, such as " @x" after trimming keeps no leading space but "a @ " does.
            outEmail = new EmailAddress(stringValue.Substring(0, atIndex), stringValue.Substring(atIndex + 1));
            return true;
        }

        public override bool IsEqualTo(EmailAddress other)
        {
            return other != null && string.Equals(Value, other.Value, StringComparison.Ordinal);
        }

        public int CompareTo(EmailAddress other)
        {
            if (other != null)
            {
                // Null and non-EmailAddress values sort before any address.
                return string.Compare(this.Value, other.Value, StringComparison.Ordinal);
            }
            return 1;
        }

        public int CompareTo(object obj)
        {
            return this.CompareTo(obj as EmailAddress);
        }

        public override string ToString()
        {
            Contract.Ensures(Contract.Result<string>() != null);
            var result = string.Format(EmailAddress.format, this.Username, this.Domain);
            return result;
        }

        #endregion
        #region Private

        private const string format = "{0}@{1}";
        private string username;
        private string domain;
        private string value;

        #endregion
    }
}
