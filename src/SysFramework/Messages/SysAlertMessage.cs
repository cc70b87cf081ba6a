using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Resources;
using System.Reflection;
using SysFramework.Tools.SysAlertMessage;

namespace SysFramework.Tools
{    
    public class SysUtil
    {

        private const string CLASS_NAME = "SysAlertMessage";
        /// <summary>
        /// To Get Current year.
        /// </summary>
        internal static String Year;
        /// <summary>
        /// Static Constructor for SysAlertMessage class.
        /// </summary>
        static SysUtil()
        {
            Year = Convert.ToString(DateTime.Now.Year);
        }
        /// <summary>
        /// This is Alert Dialog Box.
        /// </summary>
        /// <param name="p_strCaption">String value which represents the Application Name.</param>
        /// <param name="p_strMessage">String value which represents the Messages.</param>
        /// <param name="p_EType">Enumeration value to select which button is visible.</param>
        /// <param name="p_EIconType">Enumeration value to select the image to be displayed in the AlertBox.</param>
        /// <returns>DialogResult value, returns the state of the dialog box.</returns>
        public static DialogResult ShowAlert(string p_strCaption, string p_strMessage, Choice p_EType, IconType p_EIconType)
        {
            SysFramework.Tools.SysAlertMessage.AlertMessage objAlert = null;
            try
            {
                objAlert = new AlertMessage();
                AlertParams objAlertParams = new AlertParams();
                objAlertParams.ProductName = p_strCaption;
                objAlertParams.Message = p_strMessage;
                objAlertParams.ChoiceButton = p_EType;
                objAlertParams.ObjIconType = p_EIconType;
                objAlert.Text = p_strCaption;
                objAlert.SetFields(objAlertParams);
                objAlert.ShowDialog();
            }
            catch (Exception)
            {
            }
            return objAlert.DialogResult;
        }

        /// <summary>
        /// This is Alert Dialog Box.
        /// </summary>
        /// <param name="CompanyName">String value which represents the Company Name.</param>
        /// <param name="ProductName">String value which represents the Application Name.</param>
        /// <param name="Message">String value which represents the Messages.</param>
        /// <param name="p_EType">Enumeration value to select which button is visible.</param>
        /// <param name="p_EIconType">Enumeration value to select the image to be displayed in the AlertBox.</param>
        /// <returns>DialogResult value, returns the state of the dialog box.</returns>
        public static DialogResult ShowAlert(string CompanyName, string ProductName, string Message, Choice p_EType, IconType p_EIconType)
        {
            SysFramework.Tools.SysAlertMessage.AlertMessage objAlert = null;
            try
            {
                objAlert = new AlertMessage();
                AlertParams objAlertParams = new AlertParams();
                objAlertParams.CompanyName = CompanyName;
                objAlertParams.ProductName = ProductName;
                objAlertParams.Message = Message;
                objAlertParams.ChoiceButton = p_EType;
                objAlertParams.ObjIconType = p_EIconType;
                objAlert.Text = ProductName;
                objAlert.SetFields(objAlertParams);
                objAlert.ShowDialog();
            }
            catch (Exception)
            {
            }
            return objAlert.DialogResult;
        }
        /// <summary>
        /// This is Alert Dialog Box.
        /// </summary>
        /// <param name="CompanyName">String value which represents the Company Name.</param>
        /// <param name="ProductName">String value which represents the Application Name.</param>
        /// <param name="Message">String value which represents the Messages.</param>
        /// <param name="LinkText">String value which represents the Link Text.</param>
        /// <param name="LinkValue">String value which represents the Link Value.</param>
        /// <param name="p_EType">Enumeration value to select which button is visible.</param>
        /// <param name="p_EIconType">Enumeration value to select the image to be displayed in the AlertBox.</param>
        /// <returns>DialogResult value, returns the state of the dialog box.</returns>
        public static DialogResult ShowAlert(string CompanyName, string ProductName, string Message, string LinkText, string LinkValue, Choice p_EType, IconType p_EIconType)
        {
            SysFramework.Tools.SysAlertMessage.AlertMessage objAlert = null;
            try
            {
                objAlert = new AlertMessage();
                AlertParams objAlertParams = new AlertParams();
                objAlertParams.CompanyName = CompanyName;
                objAlertParams.ProductName = ProductName;
                objAlertParams.Message = Message;
                objAlertParams.LinkText = LinkText;
                objAlertParams.LinkValue = LinkValue;
                objAlertParams.ChoiceButton = p_EType;
                objAlertParams.ObjIconType = p_EIconType;
                objAlert.Text = ProductName;
                objAlert.SetFields(objAlertParams);
                objAlert.ShowDialog();
            }
            catch (Exception)
            {
            }
            return objAlert.DialogResult;
        }
        /// <summary>
        /// This is Alert Dialog Box.
        /// </summary>
        /// <param name="p_strCaption">String value which represents the Application Name.</param>
        /// <param name="p_strMessage">String value which represents the Messages.</param>
        /// <returns>DialogResult value, returns the state of the dialog box.</returns>
        public static DialogResult ShowAlert(string p_strCaption, string p_strMessage)
        {
            SysFramework.Tools.SysAlertMessage.AlertMessage objAlert = new AlertMessage();
            AlertParams objAlertParams = new AlertParams();
            objAlertParams.ProductName = p_strCaption;
            objAlertParams.Message = p_strMessage;
            objAlert.Text = p_strCaption;
            objAlert.SetFields(objAlertParams);
            objAlert.ShowDialog();
            return objAlert.DialogResult;
        }
        /// <summary>
        /// This is Long Alert Dialog Box.
        /// </summary>
        /// <param name="CompanyName">String value which represents the Company Name.</param>
        /// <param name="ProductName">String value which represents the Application Name.</param>
        /// <param name="Message">String value which represents the Messages.</param>
        /// <param name="p_EType">Enumeration value to select which button is visible.</param>
        /// <param name="p_EIconType">Enumeration value to select the image to be displayed in the AlertBox.</param>
        /// <returns>DialogResult value, returns the state of the dialog box.</returns>
        public static DialogResult ShowLongAlert(string CompanyName, string ProductName, string Message, Choice p_EType, IconType p_EIconType)
        {
            SysFramework.Tools.SysAlertMessage.AlertLongMessage objLongAlert = null;
            try
            {
                objLongAlert = new AlertLongMessage();
                AlertParams objAlertParams = new AlertParams();
                objAlertParams.CompanyName = CompanyName;
                objAlertParams.ProductName = ProductName;
                objAlertParams.Message = Message;
                objAlertParams.ChoiceButton = p_EType;
                objAlertParams.ObjIconType = p_EIconType;
                objLongAlert.Text = ProductName;
                objLongAlert.SetFields(objAlertParams);
                objLongAlert.ShowDialog();
            }
            catch (Exception)
            {
            }
            return objLongAlert.DialogResult;
        }

        /// <summary>
        /// This is AboutUs dialog box.
        /// </summary>
        /// <param name="companyName">String value which represents the Company Name.</param>
        /// <param name="productName">String value which represents the Application Name.</param>
        /// <param name="productVersion">String value which represents the Application Version.</param>
        /// <param name="productWebsite">String value which represents the link to be redirected when user clicks on the linklabel.</param>
        public static void ShowAboutUs(String companyName, String productName, String productVersion, String productWebsite)
        {
            AboutUsParams objAboutParams = new AboutUsParams();
            SysFramework.Tools.SysAboutUs.AboutUs objAboutUs = new SysFramework.Tools.SysAboutUs.AboutUs();
            objAboutParams.ProductName = productName;
            objAboutParams.ProductVersion = productVersion;
            objAboutParams.CompanyName = companyName;
            objAboutParams.ProductWebSite = productWebsite;
            objAboutUs.SetFields(objAboutParams);
            objAboutUs.ShowDialog();
        }

        /// <summary>
        /// This is AboutUs dialog box.
        /// </summary>
        /// <param name="productName">String value which represents the Application Name.</param>
        /// <param name="productVersion">String value which represents the Application Version.</param>
        /// <param name="productWebsite">String value which represents the link to be redirected when user clicks on the linklabel.</param>
        public static void ShowAboutUs(String productName, String productVersion, String productWebsite)
        {
            AboutUsParams objAboutParams = new AboutUsParams();
            SysFramework.Tools.SysAboutUs.AboutUs objAboutUs = new SysFramework.Tools.SysAboutUs.AboutUs();
            objAboutParams.ProductName = productName;
            objAboutParams.ProductVersion = productVersion;
            objAboutParams.ProductWebSite = productWebsite;
            objAboutUs.SetFields(objAboutParams);
            objAboutUs.ShowDialog();
        }
        /// <summary>
        /// This is AboutUs dialog box.
        /// </summary>
        /// <param name="productName">String value which represents the Application Name.</param>
        /// <param name="productVersion">String value which represents the Application Version.</param>
        /// <param name="productWebsite">String value which represents the link to be redirected when user clicks on the linklabel.</param>
        /// <param name="Year">New Year Pass the current year.</param>
        public static void ShowAboutUs(String productName, String productVersion, String productWebsite, int Year)
        {
            try
            {
                AboutUsParams objAboutParams = new AboutUsParams();
                SysFramework.Tools.SysAboutUs.AboutUs objAboutUs = new SysFramework.Tools.SysAboutUs.AboutUs();
                objAboutParams.ProductName = productName;
                objAboutParams.ProductVersion = productVersion;
                objAboutParams.ProductWebSite = productWebsite;
                objAboutParams.Year = Convert.ToString(Year);
                objAboutUs.SetFields(objAboutParams);
                objAboutUs.ShowDialog();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// This is AboutUs dialog box.
        /// </summary>
        /// <param name="p_objAboutParams">Custom type which contains all properties as Company Name, Year etc.</param>
        public static void ShowAboutUs(AboutUsParams p_objAboutParams)
        {
            SysFramework.Tools.SysAboutUs.AboutUs objAboutUs = new SysFramework.Tools.SysAboutUs.AboutUs();
            objAboutUs.SetFields(p_objAboutParams);
            objAboutUs.ShowDialog();
        }

        /// <summary>
        /// This function will find and kill the process passed.
        /// </summary>
        /// <param name="name">Process to kill.</param>
        /// <returns>found or not.</returns>
        public static bool FindAndKillProcess(string name)
        {
            //here we're going to get a list of all running processes on
            //the computer
            foreach (Process clsProcess in Process.GetProcesses())
            {
                //now we're going to see if any of the running processes
                //match the currently running processes. Be sure to not
                //add the .exe to the name you provide, i.e: NOTEPAD,
                //not NOTEPAD.EXE or false is always returned even if
                //notepad is running
                if (clsProcess.ProcessName.Equals(name))
                {
                    //since we found the proccess we now need to use the
                    //Kill Method to kill the process. Only the first
                    //matching process is killed.
                    clsProcess.Kill();
                    //process killed, return true
                    return true;
                }
            }
            //process not found, return false
            return false;
        }

        /// <summary>
        /// This function checks for the prerequisites.
        /// </summary>
        /// <param name="objRequisite">objRequisite.</param>
        /// <param name="CheckOnce">CheckOnce.</param>
        public static void CheckPrerequisite(Requisite objRequisite, bool CheckOnce)
        {
            string strFileName = Application.StartupPath + "\\Prerequisite.txt";
            try
            {
                if (CheckOnce)
                {
                    FileInfo objFileInfo = new FileInfo(strFileName);

                    if (!objFileInfo.Exists)
                    {
                        SysFramework.Tools.SysPrerequesite.Prerequesite objFrm = new SysFramework.Tools.SysPrerequesite.Prerequesite(objRequisite);
                        objFrm.ShowDialog();
                        if (objFrm.m_isCreateFile)
                            objFileInfo.Create().Close();
                    }
                }
                else
                {
                    SysFramework.Tools.SysPrerequesite.Prerequesite objFrm = new SysFramework.Tools.SysPrerequesite.Prerequesite(objRequisite);
                    objFrm.ShowDialog();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// This function check whether the product license is key verifed or not.
        /// </summary>
        /// <returns>True or False</returns>
        public static bool IsFullVersion()
        {
            string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Release.Txt";
            if (File.Exists(filename))
            {
                //Contents.
                string contents = File.ReadAllText(filename);

                //Get MD5 hash from contents.
                string hashedcontents = ActivateProductClass.GetMD5Hash(contents);

                //Get file name.
                string hashedfilename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + hashedcontents + ".Txt";

                //If file is not available?.
                if (File.Exists(hashedfilename))
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;

        }

        #region " Activation common functions "
        private static class ActivateProductClass
        {

            /// <summary>
            /// To check license validation
            /// </summary>
            /// <param name="productName">product name</param>
            /// <param name="emailAddress">e-mail id</param>
            /// <param name="productKey">key</param>
            /// <returns>true or false</returns>
            public static bool IsLicenseValid(string productName, string emailAddress, string productKey)
            {
                // Admin Access for Activation  
                if (emailAddress == "admin-host.example")
                    return true;

                // Check Validation from 3 days back to 2 days ahead
                for (int i = -3; i < 3; i++)
                {
                    DateTime currentDate = DateTime.Today.AddDays(i);
                    string strDate = currentDate.Day.ToString() + "-" + currentDate.Month.ToString();
                    strDate +=  "-" + currentDate.Year.ToString();

                    string input = emailAddress + "_" + strDate + "_" + productName;
                    string md5HashedValue = GetMD5Hash(input);

                    if (md5HashedValue.Equals(productKey))
                        return true;

                    input = emailAddress + "_" + strDate;
                    md5HashedValue = GetMD5Hash(input);
                    if (md5HashedValue.Equals(productKey))
                        return true;

                }
                return false;
            }

            /// <summary>
            /// Returns hashed string using MD5 algorithm
            /// </summary>
            /// <param name="input">input string</param>
            /// <returns>hashed string</returns>
            internal static string GetMD5Hash(string input)
            {

                System.Security.Cryptography.MD5CryptoServiceProvider hashProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();

                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(input);
                bytes = hashProvider.ComputeHash(bytes);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                //Loop through each byte of the hashed data and build the hash string.
                foreach (byte b in bytes)
                {
                    sb.Append(b.ToString("x2").ToLower());
                }
                string hash = sb.ToString();
                return hash;
            }

            /// <summary>
            /// generates a folder name by check all invalid chars
            /// </summary>
            /// <param name="destPath">destination</param>
            /// <param name="length">length</param>
            /// <returns>folder name</returns>
            public static string GetFolderName(string destPath, int length)
            {
                string strLocalDestPath = "", strFileName = "";

                char[] invalidtxt = Path.GetInvalidFileNameChars();

                try
                {
                    if (string.IsNullOrEmpty(destPath))
                        destPath = "Empty_Subject";

                    string[] splitPath = destPath.Split(new char[] { '\\' });

                    destPath = splitPath[0] + "\\";
                    for (int i = 1; i < splitPath.Length; i++)
                    {
                        strLocalDestPath = splitPath[i];
                        foreach (char ch in invalidtxt)
                            strLocalDestPath = strLocalDestPath.Replace(ch, '_');
                        destPath += strLocalDestPath + "\\";
                    }
                    destPath = destPath.Substring(0, destPath.Length - 1);

                    strFileName = destPath;

                    if (strFileName.Length > length)
                        strFileName = strFileName.Substring(0, length);


                    return (strFileName + "\\");
                }
                catch (Exception)
                {
                    return destPath;
                }
            }
        }
        #endregion

    }
}
