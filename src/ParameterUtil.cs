/*
 * Saves and loads a Parameters-derived configuration object as an XML file with XmlSerializer.
 * Both directions build the serializer from the object's runtime type, so a derived class's public
 * properties are written and read. loadUserConfig uses its cfg argument only as a type template:
 * its values are not merged into the result. Errors raised while serializing or reading are shown
 * in a message box and traced instead of being thrown, and the stream is closed in finally.
 */
using LANNOLOR.Amelia.Tools.ToolCommon.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;



namespace LANNOLOR.Amelia.Tools.ToolCommon
{
    /// <summary>
    /// ParameterUtil
    /// </summary>
    public class ParameterUtil
    {

        /// <summary>
        /// Parameter save file
        /// </summary>
        /// <param name="oCfg"> object of configuration</param>
        /// <param name="xmlfilepath"> XML file path to be saved</param>
        public static void saveUserConfig(object oCfg, string xmlfilepath)
        {
            // The cast comes before the file is opened, so a non-Parameters object throws
            // InvalidCastException and leaves the file already there untouched.
            Parameters cfg = (Parameters)oCfg;
            // Opening the writer sits outside the try, so an unopenable path throws straight to
            // the caller with no message. StreamWriter truncates an existing file here, before
            // serialization runs.
            TextWriter writer = new StreamWriter(xmlfilepath);
            try
            {
                XmlSerializer serializer = new XmlSerializer(cfg.GetType());
                serializer.Serialize(writer, cfg);                
            }
            catch (IOException ex)
            {
                // Only IOException is caught. A serializer failure such as
                // InvalidOperationException still propagates after finally closes the writer, and
                // can leave a partly written file.
                MessageBox.Show(Resources.ParameterUtil_Cant_open_user_configuration_file + ex.Message);
                Trace.WriteLine(ex.Message+" "+ex.StackTrace);                
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Load saved configuration file
        /// </summary>
        /// <param name="cfg"> object of configuration</param>
        /// <param name="xmlfilepath"> XML file path to be loaded</param>
        public static Parameters loadUserConfig(Parameters cfg, string xmlfilepath)
        {
            // cfg is only needed for its runtime type on the serializer line below.
            if (cfg == null)
            {
                throw new ArgumentNullException("cfg");

            }

            FileInfo fi = new FileInfo(xmlfilepath);
            Parameters userCfg = null;
            // A missing file skips loading and returns null without any message.
            if (fi.Exists)
            {

                FileStream reader = new FileStream(xmlfilepath, FileMode.Open);
                try
                {
                    XmlSerializer serializer = new XmlSerializer(cfg.GetType());
                    XmlTextReader textReader = new XmlTextReader(reader);
                    // A null resolver keeps the reader from fetching external resources such as
                    // DTDs referenced by the file.
                    textReader.XmlResolver = null;
                    userCfg = (Parameters)serializer.Deserialize(textReader);
                }
                catch (FileNotFoundException ex)
                {
                    MessageBox.Show(Resources.ParameterUtil_Cant_open_user_configuration_file + ex.Message);
                    Trace.WriteLine(ex.Message + " " + ex.StackTrace);
                    
                }
                catch (IOException ex)
                {
                    MessageBox.Show(Resources.ParameterUtil_Cant_open_user_configuration_file + ex.Message);
                    Trace.WriteLine(ex.Message + " " + ex.StackTrace);                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Resources.ParameterUtil_Cant_open_user_configuration_file + ex.Message);
                    Trace.WriteLine(ex.Message + " " + ex.StackTrace);                    
                }
                finally
                {
                    reader.Close();
                }
            }
            // Null when the file is absent or when any read or deserialization error was caught,
            // so callers must check it.
            return userCfg;
        }

    }
}
