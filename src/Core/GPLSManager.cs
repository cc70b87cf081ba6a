/*
 * Runs a license check at startup and then either shows the activation dialog or launches the
 * product executable. The constructor registers itself in ObjectHolder, logs machine details and
 * calls init. init hashes the main and launcher executables, derives a machine identifier and
 * compares them with encrypted records in GPLS.db, seeding those records as a demo install when
 * any is missing. A demo record opens FrmActivation modally, a full record whose stored hashes and
 * identifier still match starts the main executable, and any other result shows the support alert.
 * UpdateDemotoFull writes the activation code and the full type, raises eCheckDbUpdateStatus and
 * starts the executable when the stored hashes still match.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Logger;
using System.Management;
using System.Diagnostics;

namespace WelnoMex
{
    class GPLSManager
    {
        #region Member Variables
        private const string CLASS_NAME = "GPLSManager";

        private GPLSCommonStructure m_GPLSCommonStructure = null;
        private ExceptionLogger m_objLogger = null;

        private DatabaseManager m_databaseManager = null;
        private FrmActivation m_objFrmActivation = null;

        /// <summary>
        /// The executable names come from settings, and the two path fields join them to
        /// Common.LauncherEXEPath.
        /// </summary>
        string m_mainExeName = null;
        string m_mainExePath = null;
        
        /// <summary>
        /// This is the machine identifier compared with the stored one. init fills it from the IPv4
        /// address, falling back to the baseboard serial and then to the MAC address.
        /// </summary>
        string m_UinqueID = null;

        string m_productName = null;
        string m_productVersion = null;
        /// <summary>
        /// These are lowercase hex MD5 digests of the executables as they are now on disk, and they
        /// are compared with the copies stored in the database.
        /// </summary>
        string m_md5ofMainExe = null;
        string m_md5ofLauncherExe = null;
        string m_launcherExePath = null;
        string m_launcherExeName = null;

        #endregion

        /// <summary>
        /// This class raises the event only with true, from UpdateDemotoFull, after its writes
        /// succeed and the hashes match and just before the main executable is started.
        /// </summary>
        public delegate void delcheckStatus(bool updateRecordflag);
        public event delcheckStatus eCheckDbUpdateStatus;

        #region Constructor
        internal GPLSManager()
        {
            m_GPLSCommonStructure = null;
            m_objLogger = null;
            m_databaseManager = null;
            m_objFrmActivation = null;

            m_mainExeName = null;
            m_mainExePath = null;
            
            m_UinqueID = null;

            m_productName = null;
            m_productVersion = null;
            m_md5ofMainExe = null;
            m_md5ofLauncherExe = null;
            m_launcherExePath = null;
            m_launcherExeName = null;
            // The manager is registered before init runs, so the reference is already set while
            // the modal activation dialog opened from init is showing.
            ObjectHolder.m_GplsManager = this;

            m_GPLSCommonStructure = GPLSCommonStructure.GetInstance();
            m_objLogger = m_GPLSCommonStructure.GetLoggerInstance();
            

            LogMachineDetails();
            m_databaseManager = new DatabaseManager();
            // init blocks until any dialog it opens is closed, so the constructor returns only
            // after the whole check ends. Errors inside init are logged, not thrown.
            init();
        }
        #endregion

        #region init Method
        private void init()
        {
            try
            {
                m_mainExeName = Settings.GetSettingValue("ProductExeName");
                m_launcherExeName = Settings.GetSettingValue("LaunchertExeName");
                m_mainExePath = Path.Combine(Common.LauncherEXEPath, m_mainExeName);
                m_launcherExePath = Path.Combine(Common.LauncherEXEPath, m_launcherExeName);
                m_md5ofMainExe = CalculateMD5(m_mainExePath);
                m_md5ofLauncherExe = CalculateMD5(m_launcherExePath);
                m_productName = Settings.GetSettingValue("Product Name");
                m_productVersion = Settings.GetSettingValue("Product Version");

                // The identifier falls back in order: the IPv4 address first, the baseboard serial
                // only if that is null or empty, and the MAC address only if both are.
                m_UinqueID = GetIPAddress();

                if (string.IsNullOrEmpty(m_UinqueID))
                {
                    m_UinqueID = GetMotherBoardID();

                    if (string.IsNullOrEmpty(m_UinqueID))
                    {
                        m_UinqueID = GetMacAddress();
                    }
                }

                // Each read passes the database file, a table, a column and the key "21". The
                // stored values are ciphertext except the two MD5 columns, which are written as
                // plain hex.
                string tempProductName = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB4", "PN", "21");
                string tempProductVersion = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB7", "PV", "21");
                string tempTimeID = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB10", "ID", "21");
                string tempUniqueID = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB12", "MID", "21");
                string tempMD5OfMainExe = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB17", "MDOME", "21");
                string tempMD5OfLauncherExe = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB20", "MDOLE", "21");
                string tempActivationType = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB23", "PTYPE", "21");
                string tempActivationCode = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB28", "PCTCDE", "21");

                // If any single record is missing, all eight are reset, so the install falls back
                // to demo state with a fresh timestamp, the current identifier and hashes, and a
                // fixed activation code.
                if (string.IsNullOrEmpty(tempProductName) ||
                    string.IsNullOrEmpty(tempProductVersion) ||
                    string.IsNullOrEmpty(tempTimeID) ||
                    string.IsNullOrEmpty(tempUniqueID) ||
                    string.IsNullOrEmpty(tempMD5OfMainExe) ||
                    string.IsNullOrEmpty(tempMD5OfLauncherExe) ||
                    string.IsNullOrEmpty(tempActivationType) ||
                    string.IsNullOrEmpty(tempActivationCode))
                {
                    UpdateTargetRecord("TB4", "PN", StringCipher.Encrypt(m_productName, "CIPHER_KEY_PLACEHOLDER"));
                    UpdateTargetRecord("TB7", "PV", StringCipher.Encrypt(m_productVersion, "CIPHER_KEY_PLACEHOLDER"));
                    UpdateTargetRecord("TB10", "ID", StringCipher.Encrypt(Convert.ToString(DateTime.Now), "CIPHER_KEY_PLACEHOLDER"));
                    UpdateTargetRecord("TB12", "MID", StringCipher.Encrypt(m_UinqueID, "CIPHER_KEY_PLACEHOLDER"));
                    // The hashes are stored without encryption, so the later comparisons are plain
                    // string equality against the freshly computed hex.
                    UpdateTargetRecord("TB17", "MDOME", m_md5ofMainExe);
                    UpdateTargetRecord("TB20", "MDOLE", m_md5ofLauncherExe);
                    UpdateTargetRecord("TB23", "PTYPE", StringCipher.Encrypt("DEMO", "CIPHER_KEY_PLACEHOLDER"));
                    UpdateTargetRecord("TB28", "PCTCDE", StringCipher.Encrypt("SYS-0123-345", "CIPHER_KEY_PLACEHOLDER"));
                }

                // Only the type is read again, so it reflects any seeding just done, while the
                // other temp values still hold what was read before seeding. Once the seeding
                // writes succeed the type is DEMO, so the FULL branch that uses those values is
                // not reached on that pass.
                tempActivationType = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB23", "PTYPE", "21");
                string actType = StringCipher.Decrypt(tempActivationType, "CIPHER_KEY_PLACEHOLDER");
                string Id = null;
                // Id stays null when no identifier was stored, and null never equals a non-null
                // current identifier.
                if (!string.IsNullOrEmpty(tempUniqueID))
                    Id = StringCipher.Decrypt(tempUniqueID, "CIPHER_KEY_PLACEHOLDER");
                // ToUpper makes the match case-insensitive, so a stored "demo" still opens the
                // dialog.
                if (actType.ToUpper() == "DEMO")
                {
                    m_objFrmActivation = new FrmActivation(this);
                    // ShowDialog blocks until the user closes the form, and init, and with it the
                    // constructor, waits here.
                    m_objFrmActivation.ShowDialog();

                }
                else
                    if (actType.ToUpper() == "FULL" && m_md5ofMainExe == tempMD5OfMainExe && tempMD5OfLauncherExe == m_md5ofLauncherExe && Id==m_UinqueID)
                    {
                        // The main executable receives "100" as its second argument, after FULL.
                        StartProcess("100");
                    }
                    else
                    {
                        SysFramework.Tools.SysUtil.ShowAlert(MessageClass.CaptionString, MessageClass.Taper_Message);
                        return;
                    }
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "init", ex);
            }
            finally
            {
                // The reference is dropped after the dialog closes. The finally block also runs on
                // the alert's early return and after a logged exception.
                if (null != m_objFrmActivation)
                    m_objFrmActivation = null;
            }
            }
        #endregion

        #region LogMachineDetails Method
        private void LogMachineDetails() {
            try {                
                m_objLogger.LogMachineDetails();
                m_objLogger.LogProductDetails("****************************************************************");
            }
            catch(Exception ex) {
                m_objLogger.LogError(CLASS_NAME, "LogMachineDetails", ex);
            }
        } 
        #endregion

        #region UpdateTargetRecord Method
        /// <summary>
        /// The single column value is wrapped in one-element arrays for
        /// DatabaseManager.UpdateRecord against key "21". The boolean result is discarded and
        /// failures are only logged, so init's seeding continues past a failed write.
        /// </summary>
        private void UpdateTargetRecord(string p_tableName, string p_ColumnName, string p_ColumValue)
        {
            try
            {

                string[] ColumnName = { p_ColumnName };
                string[] ColumValue = { p_ColumValue };

                m_databaseManager.UpdateRecord(p_tableName, ColumnName, ColumValue, "21");
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "UpdateTargetRecord", ex);
            }
        }
        #endregion

        #region UpdateDemotoFull
        /// <summary>
        /// The activation code is stored encrypted and the type is then switched to FULL, so a
        /// later start takes the full-license branch of init.
        /// </summary>
        internal void UpdateDemotoFull(string p_ActCode)
        {
            bool returnValue = false;
            bool returnValue1 = false;

            try
            {
                string[] ColumnName = { "PCTCDE" };
                string ActCode = StringCipher.Encrypt(p_ActCode, "CIPHER_KEY_PLACEHOLDER");
                string[] ColumValue = { ActCode };
                returnValue = m_databaseManager.UpdateRecord("TB28", ColumnName, ColumValue,"21");

                string ActType = StringCipher.Encrypt("FULL", "CIPHER_KEY_PLACEHOLDER");

                string[] ColumnName1 = { "PTYPE" };

                string[] ColumValue1 = { ActType };
                returnValue1 = m_databaseManager.UpdateRecord("TB23", ColumnName1, ColumValue1, "21");

                // The hashes are read back from the database instead of using values kept in
                // memory, so a stored hash that no longer matches the running files blocks the
                // switch.
                string Md5OfMainExe = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB17",
                        "MDOME", "21");
                string Md5OfLauncherExe = m_databaseManager.GetRecord(Common.DatabaseFolderPath + "GPLS.db", "TB20",
                      "MDOLE", "21");


                // Both writes must report success and both stored hashes must equal the current
                // ones. The two writes are not undone when this check fails.
                if ((returnValue && returnValue1 != false && Md5OfMainExe == m_md5ofMainExe) &&
                    Md5OfLauncherExe == m_md5ofLauncherExe)
                {
                    // Subscribers are told of the update before the executable starts, and the
                    // call is skipped when no handler is attached.
                    if (null != eCheckDbUpdateStatus)
                        eCheckDbUpdateStatus(true);

                    // "101" sets this launch apart from init's "100" in the second argument.
                    StartProcess("101");
                }
                else
                {
                    SysFramework.Tools.SysUtil.ShowAlert(MessageClass.CaptionString, MessageClass.Taper_Message);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under a name other than this method's, so search the log for
                // that name.
                m_objLogger.LogError(CLASS_NAME, "m_objActivation_e_ActivationCode", ex);
            }
        }
        #endregion

        #region StartProcess
         internal void StartProcess(string p_ActStatus)
         {
             try
             {
                 // This is plain concatenation, unlike the Path.Combine in init, so
                 // LauncherEXEPath must end with a directory separator to form a valid path.
                 string fullPath = Common.LauncherEXEPath + m_mainExeName;

                 Process proc = new Process();

                 proc.StartInfo.FileName = fullPath;
                 string Arg = "FULL " + p_ActStatus;

                 proc.StartInfo.Arguments = Arg;

                 // Redirecting standard error requires UseShellExecute to be false. The process is
                 // started and not waited on, and its error stream is not read here.
                 proc.StartInfo.UseShellExecute = false;
                 proc.StartInfo.RedirectStandardError = true;
                 proc.Start();
                

             }
             catch(Exception ex)
             {
                 m_objLogger.LogError(CLASS_NAME, "StartProcess", ex);
                 
             }
         }
         #endregion

        #region GetMacAddress
        /// <summary>
        /// Keeps the last interface that is up, whose description contains neither Virtual nor
        /// Pseudo, and whose address is non-empty. The text is uppercase hex with no separators,
        /// for example 001A2B3C4D5E. Returns null if no interface qualifies or on an error.
        /// </summary>
        private string GetMacAddress()
        {
            string macAddress = null;

            try
            {
                string strMacAddress = null;
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                foreach (NetworkInterface nic in nics)
                {
                    if (nic.OperationalStatus == OperationalStatus.Up
                        && !nic.Description.Contains("Virtual")
                        && !nic.Description.Contains("Pseudo"))
                    {

                        if (nic.GetPhysicalAddress().ToString() != "")
                        {
                            strMacAddress = nic.GetPhysicalAddress().ToString();
                        }
                    }

                }

                macAddress = strMacAddress;
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "GetMacAddress", ex);
            }

            return macAddress;
        }
        #endregion

        #region GetMotherBoardID
        private string GetMotherBoardID()
        {
            string motherBoardID = null;
            try
            {
                string id = null;
                // This is a WMI query, and with several baseboards the last serial wins. A null
                // SerialNumber throws inside the loop, which is logged, and the method returns
                // null.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard");
                ManagementObjectCollection collection = searcher.Get();
                foreach (ManagementObject obj in collection)
                {
                    id = obj["SerialNumber"].ToString();
                }
                motherBoardID = id;
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "CalculateMotherBoardID", ex);
            }

            return motherBoardID;
        } 
        #endregion

        #region GetIPAddress
        private string GetIPAddress()
        {
            string ipAddress = null;
            try
            {
                string id = null;
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily.ToString() == "InterNetwork")
                    {
                        id = ip.ToString();
                    }
                }
                ipAddress = id;
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "GetIPAddress", ex);
            }

            return ipAddress;
        } 
        #endregion

        #region CalculateMD5 Method
        /// <summary>
        /// Hashes the whole file and formats each byte as two lowercase hex digits, so the 16-byte
        /// digest becomes a 32-character string. For example, byte 0x0A becomes "0a".
        /// </summary>
        private string CalculateMD5(string p_exePath)
        
        {
            StringBuilder sb = null;
            try
            {
                FileStream fs = new FileStream(p_exePath, FileMode.Open, FileAccess.Read);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] fileData = md5.ComputeHash(fs);
                fs.Close();

                // Return MD5 hash as HEX string
                sb = new StringBuilder();
                for (int i = 0; i < fileData.Length; i++)
                {
                    sb.Append(fileData[i].ToString("x2"));

                }
            }
            catch (Exception ex)
            {
                m_objLogger.LogError(CLASS_NAME, "CalculateMD5", ex);
            }

            return sb.ToString();
        } 
        #endregion
    }
}
