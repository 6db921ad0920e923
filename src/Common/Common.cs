/*
 * Supplies the wizard's chip catalogue and its program-mode choices. XmlHelper answers three
 * queries: the device names, the chip names under one device, and one chip's fppa count. It reads
 * Configs.xml from the Help\Key folder beside the application when that file exists, and otherwise
 * an XML file embedded in the assembly. Each query reloads and walks the whole document, and
 * nothing is kept between calls. PMode.GetPMode turns an fppa count into a list of divider
 * patterns taken from the front of a fixed table, and the two enums carry the chosen code type and
 * the wizard's navigation signal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Wizard.Common
{
    /// <summary>
    /// PMode
    /// </summary>
    public static class PMode
    {
        /// <summary>
        /// Holds thirty-two patterns, and GetPMode returns a prefix of them. Every entry inside the
        /// prefix for count n has at most n parts. The fractions in every entry add up to one, for
        /// example /2,/4,/4 is 1/2 + 1/4 + 1/4.
        /// </summary>
        private static string[] duty = new string[]{"/2,/2","/2,/4,/4","/4,/2,/4","/2,/4,/8,/8","/4,/2,/8,/8","/8,/2,/4,/8","/4,/4,/4,/4",
                                          "/8,/4,/4,/4,/8","/2,/8,/8,/8,/8","/4,/4,/4,/8,/8","/8,/2,/8,/8,/8","/2,/8,/8,/8,/16,/16",
                                          "/16,/2,/8,/8,/8,/16","/4,/4,/8,/8,/8,/8","/8,/4,/4,/8,/8,/8","/4,/4,/4,/8,/16,/16","/8,/4,/4,/4,/16,/16",
                                          "/16,/4,/4,/4,/8,/16","/2,/8,/8,/16,/16,/16,/16","/8,/2,/8,/16,/16,/16,/16","/16,/2,/8,/8,/16,/16,/16",
                                          "/4,/4,/4,/16,/16,/16,/16","/16,/4,/4,/4,/16,/16,/16","/4,/8,/8,/8,/8,/8,/8","/8,/2,/16,/16,/16,/16,/16,/16",
                                          "/4,/8,/4,/8,/16,/16,/16,/16","/2,/4,/16,/16,/16,/16","/2,/8,/16,/16,/16,/16,/16,/16","/4,/4,/8,/8,/16,/16,/16,/16",
                                          "/16,/2,/8,/16,/16,/16,/16,/16","/8,/4,/4,/8,/16,/16,/16,/16","/8,/8,/8,/8,/8,/8,/8,/8"};
        /// <summary>
        /// 获取芯片分频模式
        /// </summary>
        /// <param name="fppa">fppa类型</param>
        /// <returns>返回字符串</returns>
        public static List<string> GetPMode(int fppa)
        {
            List<string> list = new List<string>();
            // Count 1, and any value outside 2 to 8 (zero, negative or larger), adds nothing, so
            // callers get an empty list rather than null.
            switch (fppa)
            {
                case 1:
                    break;
                case 2:
                    // Count 2 offers only index 0, /2,/2.
                    for (int i = 0; i < 1; i++)
                        list.Add(duty[i]);
                    break;
                case 3:
                    // Count 3 adds the two three-part patterns, giving 3 entries.
                    for (int i = 0; i < 3; i++)
                        list.Add(duty[i]);
                    break;
                case 4:
                    // Count 4 takes entries 0 to 6; indices 3 to 6 are the four-part ones.
                    for (int i = 0; i < 7; i++)
                        list.Add(duty[i]);
                    break;
                case 5:
                    // Count 5 gives 11 entries; indices 7 to 10 have five parts.
                    for (int i = 0; i < 11; i++)
                        list.Add(duty[i]);
                    break;
                case 6:
                    // Count 6 gives 18 entries; indices 11 to 17 have six parts.
                    for (int i = 0; i < 18; i++)
                        list.Add(duty[i]);
                    break;
                case 7:
                    // Count 7 gives 24 entries; indices 18 to 23 have seven parts.
                    for (int i = 0; i < 24; i++)
                        list.Add(duty[i]);
                    break;
                case 8:
                    // Count 8 takes the whole table. A bound of 32 equals the array length, and
                    // any larger bound would throw IndexOutOfRangeException.
                    for (int i = 0; i < 32; i++)
                        list.Add(duty[i]);
                    break;
                default:
                    break;
            }
            return list;
        }
    }

    /// <summary>
    /// 操作XML文件的类
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// The path is fixed at construction from the application's base directory. Every public
        /// query checks File.Exists on it again, so adding or removing the file takes effect on the
        /// next call.
        /// </summary>
        private String cfgFile = AppDomain.CurrentDomain.BaseDirectory + @"\Help\Key\Configs.xml";

        /// <summary>
        /// 获取芯片型号
        /// </summary>
        /// <returns>返回字符串</returns>
        public List<string> GetDevices()
        {
            List<string> results;
            // When the external file is present it replaces the embedded one entirely; the two are
            // not merged.
            if (File.Exists(cfgFile))
            { // 如果外部文件存在，则使用外部文件
                results = GetDevicesExternal();
            }
            else
            { // 外部文件不存在，则使用内部默认文件
                results = GetDevicesInternal();
            }

            return results;
        }

        /// <summary>
        /// 获取芯片型
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>chips</returns>
        public List<string> GetChips(string device)
        {
            List<string> results;
            if (File.Exists(cfgFile))
            {
                // An unknown device, or one with no child elements, yields an empty list.
                results = GetChipsExternal(device);
            }
            else
            {
                results = GetChipsInternal(device);
            }

            return results;
        }

        /// <summary>
        /// 获取芯片分频模式
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="chip">chip</param>
        /// <returns>pmode</returns>
        public int GetPMode(string device, string chip)
        {
            // Returns 1 when the device or chip is not found or the chip has no fppa attribute. A
            // non-numeric fppa makes Convert.ToInt32 throw FormatException to the caller.
            int results;
            if (File.Exists(cfgFile))
            {
                results = GetPModeExternal(device, chip);
            }
            else
            {
                results = GetPModeInternal(device, chip);
            }

            return results;
        }

        /// <summary>
        /// 获取内部型号
        /// </summary>
        /// <returns>list</returns>
        private List<string> GetDevicesInternal()
        {
            List<string> list = new List<string>();
            // ！注意指定文件路径的方式
            String resourceName = this.GetType().Assembly.GetName().Name + ".Configs.Configs.xml";
            // The resource is looked up as the assembly name plus .Configs.Configs.xml. If no
            // resource has that name the stream is null, and XmlReader.Create throws
            // ArgumentNullException.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // 读取Xml文件中的注释处理
            XmlReaderSettings settings = new XmlReaderSettings();
            // Dropping comments matters because every child of Config is later cast to XmlElement,
            // and a comment node would make that cast throw InvalidCastException.
            settings.IgnoreComments = true;
            // The reader owns the resource stream, and closing it after the load closes both.
            settings.CloseInput = true;
            XmlReader reader = XmlReader.Create(stream, settings);

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            reader.Close();

            // The root must be named Config; otherwise SelectSingleNode returns null and the loop
            // below throws NullReferenceException.
            XmlNode root = doc.SelectSingleNode("Config");
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = (XmlElement)node;
                // GetAttribute returns an empty string when name is missing, so such a device
                // still appears as a blank entry.
                list.Add(element.GetAttribute("name"));
            }

            return list;
        }

        /// <summary>
        /// 获取内部芯片型号
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>list</returns>
        private List<string> GetChipsInternal(string device)
        {
            List<string> list = new List<string>();
            // ！注意指定文件路径的方式
            String resourceName = this.GetType().Assembly.GetName().Name + ".Configs.Configs.xml";
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // 读取Xml文件中的注释处理
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            // The reader owns the resource stream, and closing it after the load closes both.
            settings.CloseInput = true;
            XmlReader reader = XmlReader.Create(stream, settings);

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            reader.Close();

            XmlNode root = doc.SelectSingleNode("Config");
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = (XmlElement)node;

                // Names are compared with ordinal equality. The first device that matches is used,
                // and the break skips any later duplicate.
                if (element.GetAttribute("name") == device)
                {
                    foreach (XmlNode node1 in element.ChildNodes)
                    {
                        XmlElement element1 = (XmlElement)node1;
                        list.Add(element1.GetAttribute("name"));
                    }
                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// 获取内部芯片分频模式
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="chip">chip</param>
        /// <returns>pmode</returns>
        private int GetPModeInternal(string device, string chip)
        {
            // Starts at 1 so that a missing device or chip reports a single fppa.
            int result = 1;
            // ！注意指定文件路径的方式
            String resourceName = this.GetType().Assembly.GetName().Name + ".Configs.Configs.xml";
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            // 读取Xml文件中的注释处理
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            // The reader owns the resource stream, and closing it after the load closes both.
            settings.CloseInput = true;
            XmlReader reader = XmlReader.Create(stream, settings);

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            reader.Close();

            XmlNode root = doc.SelectSingleNode("Config");
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement element = (XmlElement)node;

                if (element.GetAttribute("name") == device)
                {
                    foreach (XmlNode node1 in element.ChildNodes)
                    {
                        XmlElement element1 = (XmlElement)node1;
                        // The inner loop does not stop on a match, so if a chip name repeats under
                        // the device, the last one's value wins.
                        if (element1.GetAttribute("name") == chip)
                        {
                            if (String.IsNullOrEmpty(element1.GetAttribute("fppa")))
                            {
                                result = 1;
                            }
                            else
                            {
                                result = Convert.ToInt32(element1.GetAttribute("fppa"));
                            }
                        }
                    }

                    // Stops after the first matching device whether or not the chip was found; if
                    // it was not, result stays at 1.
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 获取外部型号
        /// </summary>
        /// <returns>list</returns>
        private List<string> GetDevicesExternal()
        {
            List<string> list = new List<string>();

            XmlDocument doc = new XmlDocument();
            // With no resolver, the load does not fetch DTDs or entities that the file refers to
            // by URI.
            doc.XmlResolver = null;
            // Loads the file by path; a malformed file makes Load throw XmlException to the
            // caller.
            doc.Load(cfgFile);

            // Unlike the embedded file, the root name is not checked and comments are kept, so
            // only the element children are walked and each one can be cast to XmlElement.
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("*"))
            {
                XmlElement element = (XmlElement)node;
                list.Add(element.GetAttribute("name"));
            }

            return list;
        }

        /// <summary>
        /// 获取外部芯片型号
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>list</returns>
        private List<string> GetChipsExternal(string device)
        {
            List<string> list = new List<string>();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(cfgFile);

            foreach (XmlNode node in doc.DocumentElement.SelectNodes("*"))
            {
                XmlElement element = (XmlElement)node;

                if (element.GetAttribute("name") == device)
                {
                    // Chips are also taken from element children only, so comments under a device
                    // are skipped here too.
                    foreach (XmlNode node1 in element.SelectNodes("*"))
                    {
                        XmlElement element1 = (XmlElement)node1;

                        list.Add(element1.GetAttribute("name"));
                    }
                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// 获取外部芯片分频模式
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="chip">chip</param>
        /// <returns>pmode</returns>
        private int GetPModeExternal(string device, string chip)
        {
            // Follows the same rules as GetPModeInternal: the default is 1, an empty or missing
            // fppa gives 1, and the last matching chip wins.
            int result = 1;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(cfgFile);

            foreach (XmlNode node in doc.DocumentElement.SelectNodes("*"))
            {
                XmlElement element = (XmlElement)node;

                if (element.GetAttribute("name") == device)
                {
                    foreach (XmlNode node1 in element.SelectNodes("*"))
                    {
                        XmlElement element1 = (XmlElement)node1;

                        if (element1.GetAttribute("name") == chip)
                        {
                            if (String.IsNullOrEmpty(element1.GetAttribute("fppa")))
                            {
                                result = 1;
                            }
                            else
                            {
                                result = Convert.ToInt32(element1.GetAttribute("fppa"));
                            }
                        }
                    }

                    break;
                }
            }

            return result;
        }
    }

    // code type
    public enum CodeType
    {
        /// <summary>
        /// Which language the project uses; the wizard picks MiniC or Asm from its radio buttons.
        /// </summary>
        MiniC, Asm
    }


    /// <summary>
    /// Sent through the wizard's Deliver event: Back returns to page one, Close closes the window,
    /// and Null is handled as a no-op.
    /// </summary>
    public enum ProxyType
    {
        Back, Close, Null
    }
}
