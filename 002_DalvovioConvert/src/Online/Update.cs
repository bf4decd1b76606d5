using System;
using System.Configuration;
using System.Net;

namespace Dalvovio.Online
{
    public class Update
    {
        public static Update Instance { get; } = new Update();

        private Update() { }

        /// <summary>
        /// Reads the latest version from the App.config key updateUrl and tells the user when it
        /// is higher than current; an unreadable address is logged, so the program opens offline.
        /// </summary>
        public void CheckVersion(string current)
        {
            string latest;
            try
            {
                using (WebClient client = new WebClient())
                    latest = client.DownloadString(ConfigurationManager.AppSettings["updateUrl"]).Trim();
                if (new System.Version(latest) <= new System.Version(current))
                    return;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "CheckVersion() is wrong: " + current);
                return;
            }
            new Service.IMessageBoxDalvovio().Show("نسخه جدید " + latest + " در دسترس است", Service.Type.Information);
        }
    }
}
