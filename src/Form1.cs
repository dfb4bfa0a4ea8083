/*
 * Sends a Yo by posting form values to the justyo.co API, either once per listed user or once to
 * all. Field values come from command-line arguments or, when no API key is given there, from
 * saved user settings. A key on the command line sends at once and then ends the process. The Send
 * button saves the four fields before sending. The TextChanged handlers keep link and location
 * mutually exclusive, and Geocode fills the location from a Google geocoding XML reply through the
 * GetElementByName extension.
 */
using System;
using System.Net;
using System.Xml.Linq;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SendYo
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // Each argument has the form /NAME@value, and the value may itself hold '@'. Unknown
            // names and arguments without '@' are ignored, and later arguments override earlier ones.
            string[] args = Environment.GetCommandLineArgs();
            // Starts at 1 because element 0 of GetCommandLineArgs is the program path.
            for (int i = 1; i < args.Length; i++)
            {
                // For example, "/USERS@ANNA,BOB" splits into the name "/USERS" and the value
                // "ANNA,BOB".
                string[] CmdLine = args[i].Split(new[] { '@' }, 2);
                if (CmdLine.Length < 2) continue;
                // Matching is case-sensitive, so "/apikey@x" is ignored.
                switch (CmdLine[0])
                {
                    case "/APIKEY":
                        txtAPIkey.Text = CmdLine[1];
                        break;

                    case "/LINK":
                        txtLink.Text = CmdLine[1];
                        break;

                    // Setting the text fires txtLocation_TextChanged, which clears the link, and
                    // setting a link clears the location, so whichever of /LINK and /LOC comes
                    // later wins.
                    case "/LOC":
                        txtLocation.Text = CmdLine[1];
                        break;

                    case "/USERS":
                        txtUsers.Text = CmdLine[1];
                        break;

                    // Geocode writes only into an enabled location box, which needs users and no
                    // link, so /USERS must come before /LOCADD for this to take effect.
                    case "/LOCADD":
                        Geocode(CmdLine[1]);
                        break;
                }
            }
            // In the else branch, any non-empty saved value replaces a value given on the command
            // line for the same field.
            if (txtAPIkey.Text != "")
            {
                SendYo(true);
            }
            else
            {
                if (Properties.Settings.Default.APIKEY != "")
                {
                    txtAPIkey.Text = Properties.Settings.Default.APIKEY;
                }
                if (Properties.Settings.Default.LINK != "")
                {
                    txtLink.Text = Properties.Settings.Default.LINK;
                }
                if (Properties.Settings.Default.LOC != "")
                {
                    txtLocation.Text = Properties.Settings.Default.LOC;
                }
                if (Properties.Settings.Default.USERS != "")
                {
                    txtUsers.Text = Properties.Settings.Default.USERS;
                }
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Settings are saved before sending, so they persist even if the send fails.
            Properties.Settings.Default.APIKEY = txtAPIkey.Text;
            Properties.Settings.Default.LINK = txtLink.Text;
            Properties.Settings.Default.LOC = txtLocation.Text;
            Properties.Settings.Default.USERS = txtUsers.Text;
            Properties.Settings.Default.Save();
            SendYo(false);
        }

        /// <summary>
        /// When EndYo is true, the process exits with code 1 after the attempt, whether it
        /// succeeded or not.
        /// </summary>
        public void SendYo(bool EndYo)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                using (var client = new WebClient())
                {
                    var values = new System.Collections.Specialized.NameValueCollection();
                    byte[] responsebytes;
                    string responsestring = "";

                    values["api_token"] = txtAPIkey.Text;
                    if (txtLink.Text != "")
                    {
                        // Placeholders are filled per send: "{COMPUTER}" becomes the machine name
                        // and "{DATE}" becomes the current local time in the current culture's
                        // format.
                        string Link = txtLink.Text.Replace("{COMPUTER}", Environment.MachineName);
                        values["link"] = Link.Replace("{DATE}", DateTime.Now.ToString());
                    }
                    
                    if (txtUsers.Text != "")
                    {
                        // Names are not trimmed, so "ann, bob" sends " bob" with a leading space.
                        // The same collection is reused, and only username changes between
                        // requests.
                        foreach (string user in txtUsers.Text.Split(','))
                        {
                            values["username"] = user;
                            // A location is posted only when there is no link.
                            if (txtLocation.Text != "" && txtLink.Text == "")
                            {
                                values["location"] = txtLocation.Text;
                            }
                            // A failure for one user is recorded as "Failed" and the loop goes on.
                            // A failure in the yoall branch reaches the outer catch instead.
                            try
                            {
                                responsebytes = client.UploadValues("https://api.justyo.co/yo/", "POST", values);
                                responsestring = responsestring + user + @":" + Encoding.ASCII.GetString(responsebytes) + "\r\n";
                            }
                            catch
                            {
                                responsestring = responsestring + user + @":Failed" + "\r\n";
                            }
                        }
                    }
                    else
                    {
                        responsebytes = client.UploadValues("https://api.justyo.co/yoall/", "POST", values);
                        responsestring = Encoding.ASCII.GetString(responsebytes);
                    }

                    // Only this exact JSON text is shortened. For example, "BOB:{\n  \"success\":
                    // true\n}" becomes "BOB:Success", while differently formatted replies stay
                    // raw.
                    responsestring = responsestring.Replace("{\n  \"success\": true\n}", "Success");
                    if (txtUsers.Text != "")
                    {
                        txtResponse.Text = "Yo Sent.\r\n" + responsestring;
                    }
                    else
                    {
                        txtResponse.Text = "Yo All Sent.\r\n" + responsestring;
                    }
                }
            }
            catch
            {
                txtResponse.Text = "Invalid or no response";
            }
            // This runs on both paths because the catch above swallows every exception.
            Cursor.Current = Cursors.Default;
            if (EndYo == true)
            {
                Environment.Exit(1);
            }
        }

        private void txtLink_TextChanged(object sender, EventArgs e)
        {
            // A non-empty link clears and disables the location and the geocode button. An empty
            // link re-enables them only if users are listed.
            if (txtLink.Text != "")
            {
                txtLocation.Text = "";
                txtLocation.Enabled = false;
                btnGeocode.Enabled = false;
            }
            else
            {
                if (txtUsers.Text != "")
                {
                    txtLocation.Enabled = true;
                    btnGeocode.Enabled = true;
                }
            }
        }

        private void txtLocation_TextChanged(object sender, EventArgs e)
        {
            // Clearing the link here fires txtLink_TextChanged, which also disables the location
            // box and the geocode button.
            if (txtLocation.Text != "")
            {
                txtLink.Text = "";
                txtLink.Enabled = false;
            }
            else
            {
                txtLink.Enabled = true;
            }
        }

        private void txtUsers_TextChanged(object sender, EventArgs e)
        {
            // The else branch covers both no users and a link being present. It clears the
            // location and re-enables the link.
            if (txtUsers.Text != "" && txtLink.Text == "")
            {
                txtLocation.Enabled = true;
                btnGeocode.Enabled = true;
            }
            else
            {
                txtLocation.Enabled = false;
                btnGeocode.Enabled = false;
                txtLocation.Text = "";
                txtLink.Enabled = true;
            }
        }

        public void Geocode(string address)
        {
            // '+' stands for a space; every other character that the query string reserves is escaped.
            string url = "http://maps.google.com/maps/api/geocode/xml?address=" + Uri.EscapeDataString(address).Replace("%2B", "+");
            string xmlstring = "";
            string LocLat = "";
            string LocLong = "";
            string latOut;

            // An empty address does nothing, and network or parse errors leave the location box
            // unchanged.
            if (address != "")
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        xmlstring = client.DownloadString(url);
                        XDocument xmldoc = XDocument.Parse(xmlstring);

                        var item = xmldoc.GetElementByName("location", "lat");

                        if (item != null)
                        {
                            LocLat = item.Value;
                        }
                        item = xmldoc.GetElementByName("location", "lng");
                        if (item != null)
                        {
                            LocLong = item.Value;
                        }
                        // For example, lat 51.5 and lng -0.1 give "51.5;-0.1". If neither is found
                        // the result is just ";", and nothing is written.
                        latOut = LocLat + ";" + LocLong;

                        if (latOut != ";" && txtLocation.Enabled == true)
                        {
                            txtLocation.Text = latOut;
                        }
                    }
                }
                catch
                {}
            }
        }

        private void btnGeocode_Click(object sender, EventArgs e)
        {
            string GCAddress = Microsoft.VisualBasic.Interaction.InputBox("Enter Address to Locate:\r\n(e.g. 12 Sample Rd, Springfield)", "SendYo - Get Geocode for Address", "", this.Left, this.Top);
            // Spaces become '+', and the escaping in Geocode keeps them as '+'. A cancelled
            // InputBox returns an empty string, so no request is made.
            GCAddress = GCAddress.Replace(" ", "+");
            if (GCAddress != "")
            {
                Geocode(GCAddress);
            }
        }
    }

    public static class ProjectExtensions
    {
        /// <summary>
        /// Searches the children of every element named parentElementName in document order and
        /// returns the first one named elementName, or null if there is none.
        /// </summary>
        public static XElement GetElementByName(this XDocument xmlDocument, string parentElementName, string elementName)
        {
            return xmlDocument.Descendants(parentElementName).Elements().FirstOrDefault(x => x.Name == elementName);
        }

        public static string GetAttributeValueByName(this XElement item, string attributeName)
        {
            // Returns the empty string rather than null when the attribute is absent.
            var result = item.Attribute(attributeName);
            if (result == null) return string.Empty;
            return result.Value;
        }
    }
}
