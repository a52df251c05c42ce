// Stand-in for the maker's own server: its user accounts (a plain list of accounts and passwords,
// data/users.json) and the login sequences it has handed out (data/sessions.json).
using System;
using Newtonsoft.Json.Linq;

namespace VendorServer
{
    /// <summary>
    /// users.json: [{"UserName", "Password", "RealName", "UserLevel", "UsefulLife"}], written by
    /// hand. sessions.json: [{"Sequence", "UserName", "LoginTime", "LastOnlineTime"}], one row per
    /// login; a sequence stays valid until the row is removed.
    /// </summary>
    public class Accounts
    {
        private readonly string _folder;

        public Accounts(string folder)
        {
            this._folder = folder;
        }

        /// <summary>
        /// The account of this user name (case-insensitive), or null.
        /// </summary>
        public JObject Find(string userName)
        {
            foreach (JObject user in DataFile.LoadArray(this._folder, "users.json"))
            {
                if (string.Equals((string)user["UserName"], userName, StringComparison.OrdinalIgnoreCase))
                {
                    return user;
                }
            }
            return null;
        }

        /// <summary>
        /// Hands out a new login sequence for the user and keeps it.
        /// </summary>
        public string NewSequence(string userName)
        {
            string sequence = Guid.NewGuid().ToString("N").ToUpperInvariant();
            lock (DataFile.Lock)
            {
                JArray sessions = DataFile.LoadArray(this._folder, "sessions.json");
                JObject session = new JObject();
                session["Sequence"] = sequence;
                session["UserName"] = userName;
                session["LoginTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                sessions.Add(session);
                DataFile.Save(this._folder, "sessions.json", sessions);
            }
            return sequence;
        }

        /// <summary>
        /// The user name a login sequence was handed out to, or null for an unknown sequence.
        /// </summary>
        public string UserOf(string sequence)
        {
            if (string.IsNullOrEmpty(sequence))
            {
                return null;
            }
            lock (DataFile.Lock)
            {
                foreach (JObject session in DataFile.LoadArray(this._folder, "sessions.json"))
                {
                    if ((string)session["Sequence"] == sequence)
                    {
                        return (string)session["UserName"];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Notes the caller's online confirmation (heartbeat) on its login; false for an unknown
        /// sequence.
        /// </summary>
        public bool ConfirmOnline(string sequence)
        {
            lock (DataFile.Lock)
            {
                JArray sessions = DataFile.LoadArray(this._folder, "sessions.json");
                foreach (JObject session in sessions)
                {
                    if (!string.IsNullOrEmpty(sequence) && (string)session["Sequence"] == sequence)
                    {
                        session["LastOnlineTime"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                        DataFile.Save(this._folder, "sessions.json", sessions);
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
