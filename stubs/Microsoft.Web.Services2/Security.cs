// Stand-in for the Microsoft.Web.Services2 (WSE 2.0) library: only what the project's code calls.
using System.Collections.ObjectModel;

namespace Microsoft.Web.Services2.Security
{
    /// <summary>
    /// The security header of a SOAP message: its tokens and its timestamp.
    /// </summary>
    public class Security
    {
        private readonly Tokens.SecurityTokenCollection tokens = new Tokens.SecurityTokenCollection();
        private readonly Utility.Timestamp timestamp = new Utility.Timestamp();

        public Tokens.SecurityTokenCollection Tokens
        {
            get { return tokens; }
        }

        public Utility.Timestamp Timestamp
        {
            get { return timestamp; }
        }
    }
}

namespace Microsoft.Web.Services2.Security.Utility
{
    /// <summary>
    /// The timestamp of a message: how many seconds it stays valid after it is created.
    /// </summary>
    public class Timestamp
    {
        private int ttlInSeconds;

        public int TtlInSeconds
        {
            get { return ttlInSeconds; }
            set { ttlInSeconds = value; }
        }
    }
}

namespace Microsoft.Web.Services2.Security.Tokens
{
    /// <summary>How a username token sends its password.</summary>
    public enum PasswordOption
    {
        SendNone,
        SendHashed,
        SendPlainText
    }

    /// <summary>The base of the tokens that a security header carries.</summary>
    public abstract class SecurityToken
    {
    }

    /// <summary>The tokens of one security header.</summary>
    public class SecurityTokenCollection : Collection<SecurityToken>
    {
    }

    /// <summary>A user name and password, sent as the PasswordOption says.</summary>
    public class UsernameToken : SecurityToken
    {
        private readonly string username;
        private readonly string password;
        private readonly PasswordOption passwordOption;

        public UsernameToken(string username, string password, PasswordOption passwordOption)
        {
            this.username = username;
            this.password = password;
            this.passwordOption = passwordOption;
        }

        public string Username
        {
            get { return username; }
        }

        public PasswordOption PasswordOption
        {
            get { return passwordOption; }
        }
    }
}
