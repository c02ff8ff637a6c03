/*
 * Shows a consent notice and, when Accept is clicked, collects the workstation's MAC address,
 * SMBIOS UUID, host name and user name into a LaptopLicense record. The record is serialized to
 * indented JSON, encoded as UTF-8 bytes, turned into Base64 text and written to a file in a folder
 * the user picks. After that, the form hides and the application ends. The click handler fills the
 * public fields first and then passes them to the LaptopLicense constructor, which supplies fixed
 * defaults for every other property.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net;
using Microsoft.VisualBasic.CompilerServices;
using System.Net.NetworkInformation;

namespace Rtm_GetLicenseData
{
    [DesignerGenerated()]
    public partial class Form1 : Form
    {
        /// <summary>
        /// These stay null until Accept is clicked. After a click they hold the collected values,
        /// which can be empty strings when no adapter qualifies or the UUID query fails.
        /// </summary>
        public string MacAddress, UUID, ComputerName, Username;

        public Form1()
        {
            // Load is raised later, when the form is first shown, so Form1_Load runs after
            // InitializeComponent has created the controls it recolours.
            Load += Form1_Load;
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Set the background color for form components
            PictureBox1.BackColor = Color.FromArgb(106, 106, 106);
            // This grey replaces the DimGray set by the designer and matches the rgb(106,106,106)
            // body background in the HTML, so the header, button and browser area look like one
            // surface.
            SplitContainer2.Panel1.BackColor = Color.FromArgb(106, 106, 106);
            GetDataBTN.BackColor = Color.FromArgb(106, 106, 106);
            this.BackColor = Color.FromArgb(106, 106, 106);

            // Insert HTML content into the WebBrowser control
            InsertHtmlContent(WebBrowser1);
        }

        private void InsertHtmlContent(WebBrowser web)
        {
            // Define embedded HTML content with basic styling
            string htmlContent = @"<html><head>
                                    <style>
                                    body { font-family: Segoe UI, Arial, sans-serif; font-size: 10pt; margin: 10px; text-align: justify; background-color: rgb(106,106,106); color: white; }
                                    a { color: #80cfff; }
                                    .spacer { height: 1em; }
                                    </style>
                                </head>
                                <body>
                                <div>This application collects basic workstation information solely for the purpose of software licensing and device pairing. 
                                    It does not collect any personal or user-identifiable data. For more information, please review our 
                                    <a href='https://lorvavio.example/privacy-statement/' target='_blank'>Privacy Statement</a>.
                                </div>
                                <br/>
                                <div>By clicking Accept, you acknowledge and agree to this data collection for licensing purposes.</div>
                                </body></html>";
            // Assigning DocumentText replaces whatever the control shows with this fixed markup.
            // Scroll bars are disabled in the designer, so text that overflows the panel is cut
            // off rather than scrolled.
            web.DocumentText = htmlContent;
        }

        /// <summary>
        /// Handles click of GetDataBTN: collects MAC address and computer UUID.
        /// </summary>
        private void GetDataBTN_Click(object sender, EventArgs e)
        {
            // Retrieve first network MAC address
            MacAddress = GetFirstMacAddress();

            // Retrieve computer UUID via WMI
            UUID = GetComputerUuid();

            // The host name stored in the license comes from DNS, but the file name later comes
            // from Environment.MachineName, which is the NetBIOS name and can differ.
            ComputerName = Dns.GetHostName();

            // This value ends up in the record's UserNameForLogin property, because the
            // constructor maps the Username argument there.
            Username = Environment.UserName;

            // Create license object and save it to file
            var license = new LaptopLicense(MacAddress, UUID, ComputerName, Username);

            // If the folder dialog is cancelled, nothing is written and the form stays open.
            // Clicking Accept again gathers every value afresh.
            SaveLicenseJsonFile(license);

        }

        public string GetFirstMacAddress()
        {
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            // Adapters are checked in the order GetAllNetworkInterfaces returns them. The first
            // one that is neither loopback nor tunnel and has a non-empty address wins; its
            // operational status is not checked.
            foreach (NetworkInterface ni in interfaces)
            {
                // Skip loopback and tunnel adapters
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback ||
                    ni.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    continue;
                
                // PhysicalAddress.ToString gives uppercase hex with no separators. For example,
                // "001A2B3C4D5E" is 12 characters, giving 6 pairs, which are joined as
                // "00:1A:2B:3C:4D:5E".
                var mac = ni.GetPhysicalAddress().ToString();
                if (!String.IsNullOrEmpty(mac))
                {
                    // Format MAC as AA:BB:CC:DD:EE:FF
                    return string.Join(":", Enumerable.Range(0, mac.Length / 2).Select(i => mac.Substring(i * 2, 2)));
                }
            }
            // An empty string is returned when no adapter qualifies, and it is stored unchanged in
            // the license.
            return string.Empty;
        }

        private string GetComputerUuid()
        {
            string uuid = string.Empty;
            try
            {
                // Only the first Win32_ComputerSystemProduct instance is read. Any exception shows
                // a message and leaves uuid empty, so saving still goes ahead with an empty UUID.
                var searcher = new ManagementObjectSearcher("SELECT UUID FROM Win32_ComputerSystemProduct");
                foreach (ManagementObject item in searcher.Get())
                {
                    uuid = item["UUID"].ToString();
                    break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error retrieving UUID: " + ex.Message);
            }
            return uuid;
        }

        /// <summary>
        /// Puts a colon before every pair except the first. For example, "AABBCC" becomes "AA" at
        /// i=0, ":BB" at i=2 and ":CC" at i=4, giving "AA:BB:CC". Odd-length input makes the last
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string FormatMacAddress(string mac)
        {
            // Ensure proper MAC format: AA:BB:CC:DD:EE:FF
            string formatted = string.Empty;
            for (int i = 0; i < mac.Length; i += 2)
            {
                if (i > 0)
                    formatted += ":";
                formatted += mac.Substring(i, 2);
            }
            return formatted;
        }

        public void SaveLicenseJsonFile(LaptopLicense license)
        {
            // Get the computer name
            string machineName = Environment.MachineName;
            // Build a new file name with the machine name
            string saveFileName = $"{machineName}.Info";

            // Open a folder browser dialog to let the user select a folder
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                folderBrowserDialog.Description = "Select the folder to save the license data file.";

                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // Construct serialized string and save it to file
                    string folderPath = folderBrowserDialog.SelectedPath;
                    // The file name is the machine name plus ".Info". WriteAllText overwrites any
                    // existing file with that name in the chosen folder.
                    string fullPath = System.IO.Path.Combine(folderPath, saveFileName);

                    // Serialize the object to a JSON string
                    string jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(license, Newtonsoft.Json.Formatting.Indented);

                    // Convert the JSON string to bytes using UTF-8 encoding
                    byte[] jsonBytes = System.Text.Encoding.UTF8.GetBytes(jsonString);

                    // Encode the bytes into a Base64 string
                    string base64String = System.Convert.ToBase64String(jsonBytes);

                    
                    // The file holds only Base64 text. A reader must Base64-decode it, read the
                    // bytes as UTF-8 and parse the JSON, whose keys are the LaptopLicense property
                    // names.
                    System.IO.File.WriteAllText(fullPath, base64String);
                    
                    // The form is hidden before the confirmation box appears. EndApp runs once OK
                    // is pressed and terminates the application, so control does not return to the
                    // click handler.
                    this.Hide();
                    MessageBox.Show("License file saved to: " + fullPath, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ProjectData.EndApp();
                }
            }
        }

        /// <summary>
        /// Newtonsoft serializes every public property under its own name. Null properties are
        /// written as JSON null because no serializer settings omit them.
        /// </summary>
        public class LaptopLicense
        {
            public string Name { get; set; }
            public string Options { get; set; }
            public string OptionName { get; set; }
            public string ComputerName { get; set; }
            public string DongleNumber { get; set; }

            /// Date (yyyy-MM-dd) when this license expires
            public string ExpiryDate { get; set; }

            public string InstalledRtmVersion { get; set; }

            /// Name of the admin or user who generated the license
            public string LicenseCreatorName { get; set; }

            /// Free-form comments or notes about this license
            public string LicenseCreationComments { get; set; }

            /// Date (yyyy-MM-dd) when this license was created
            public string LicenseCreationDate { get; set; }

            public string LicenseSerialnumber { get; set; }
            public string LicenseType { get; set; }
            public string LicenseVersion { get; set; }

            /// MAC address of the workstation this license is tied to
            public string MACAddress { get; set; }
            public string MaintenanceDate { get; set; }

            /// <summary>
            /// This is nullable so the JSON field can be null, but the constructor always sets it
            /// to 1.
            /// </summary>
            public int? NumberOfInstances { get; set; }
            public string PasswordForLogin { get; set; }
            public string TeamViewerId { get; set; }
            public string TeamViewerPassword { get; set; }
            public string UserNameForLogin { get; set; }
            public string UUID { get; set; }
            public string AccountId { get; set; }
            public string DorlerexOptions { get; set; }
            public string AccountName { get; set; }
            public string RecordId { get; set; }
            public string Type { get; set; }
            public int Duration { get; set; }

            /// Constructor that accepts the workstation fields we collect
            public LaptopLicense(string macAddress, string uuid, string ComputerName, string Username)
            {
                // Apply defaults for remaining properties
                Name = null;
                Options = null;
                OptionName = null;
                DongleNumber = null;
                // All three dates use local time in yyyy-MM-dd format. Expiry and maintenance fall
                // 30 days after the creation date, the same span as Duration.
                ExpiryDate = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
                InstalledRtmVersion = null;
                LicenseCreatorName = null;
                LicenseCreationComments = null;
                LicenseCreationDate = DateTime.Now.ToString("yyyy-MM-dd");
                LicenseSerialnumber = null;
                LicenseType = "Leased";
                LicenseVersion = "Pelrirex";
                MaintenanceDate = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
                NumberOfInstances = 1;
                PasswordForLogin = null;
                TeamViewerId = null;
                TeamViewerPassword = null;
                UserNameForLogin = null;
                AccountId = null;
                DorlerexOptions = null;
                AccountName = null;
                RecordId = null;
                Type = "Node Locked License";
                Duration = 30;

                // Override with user-provided values
                MACAddress = macAddress;
                UUID = uuid;
                // The "this." prefix is required because the parameter named ComputerName hides
                // the property inside the constructor.
                this.ComputerName = ComputerName;
                // The collected user name is stored in UserNameForLogin, since the record has no
                // separate user-name property.
                UserNameForLogin = Username;
            }
        }
    }
}
