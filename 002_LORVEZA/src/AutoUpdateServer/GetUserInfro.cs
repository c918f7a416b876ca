/*
 * Gathers details about the local machine and its network location, posts them to a server as a
 * small XML document, and checks a server for a newer driver version. GetCustom and GetCustomInfro
 * read addresses from TaskNews.xml and take the first address that CheckUrlIsExists reports as
 * reachable. They scrape that page through Htmltxt for an IP address and a province and city, map
 * those names to ProvinceCode and CityCode values, and send BuildXml's output with
 * OpenReadWithHttp. CheckNewSoftVersion needs LoadNowDriverInfro to have filled driverInfroList
 * first; it then posts the local update file, mirrors the returned driver entries into
 * UpdateInfro.xml and compares versions. IsHighSystemVersion decides whether the local files sit
 * under the roaming application data folder or under the program folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Net;
using System.IO;
using System.Xml.XPath;
using System.Windows.Forms;
using Common.Entity;
using System.Management;
namespace AutoUpdateServer
{
    public class GetUserInfro
    {
        /// <summary>
        /// Filled only by LoadNowDriverInfro, in this order: server URL, DriverName, DriverVersion,
        /// IsHit, then the whole local XML text as the last entry; CheckNewSoftVersion reads
        /// entries 0, 2 and the last one.
        /// </summary>
        private List<string> driverInfroList = new List<string>();  //驱动信息列表
        //获取网页字符串的方式
        public string Htmltxt(string currentUrl, byte type)
        {
            // Downloads the page at currentUrl and decodes it as UTF-8 when type is 1 or with the
            // system default code page when type is 2; callers pass the same number that selects
            // the page layout they parse afterwards.
            string html = string.Empty;
            Uri targetURI = new Uri(currentUrl);
            // Address and network errors from Create or GetResponse propagate to the caller, where
            // GetCustom's catch turns them into the fallback values.
            WebRequest wR = WebRequest.Create(targetURI);
            wR.ContentType = "text/html";
            Stream myStream = wR.GetResponse().GetResponseStream();
            Encoding encoding = null;
            switch (type)
            {
                case 1:
                    encoding = Encoding.UTF8;
                    break;
                case 2:
                    encoding = Encoding.Default;
                    break;
            }
            StreamReader streamReader = new StreamReader(myStream, encoding);
            html = streamReader.ReadToEnd();
            // Closing the reader closes the response stream and frees the connection.
            streamReader.Close();

            return html;
        }

        /// <summary>
        /// 从ip.cn快速获取ip的方式
        /// </summary>
        public void GetCustom()
        {
            // Builds a CustomEntity describing this machine and posts it as XML to the postIP1
            // address; a failure while reading settings, fetching or parsing the page drops into
            // the catch, which fills in fixed values instead of aborting.
            string datastr = string.Empty;
            string convertedStr = string.Empty;
            string cityStr = string.Empty;
            string provinceStr = string.Empty;
            string postUrl = string.Empty;
            int int_start = 0;
            int int_length = 0;
            //实体对象
            CustomEntity entity = new CustomEntity();
            try
            {
                XmlDocument doc = new XmlDocument();
                // The file must hold GetIpUrl1, GetIpUrl2 and postIP1 elements, each with a value
                // attribute, or the lookup throws and the catch below takes over.
                doc.Load(Application.StartupPath + "//DataFile//UpdateFile//TaskNews.xml");
                string url_8090 = doc.SelectSingleNode("//GetIpUrl1").Attributes["value"].Value;
                string url_80 = doc.SelectSingleNode("//GetIpUrl2").Attributes["value"].Value;
                // If anything throws before this line, postUrl stays empty, and the
                // CheckUrlIsExists call near the end reports it unreachable, so nothing is posted.
                postUrl = doc.SelectSingleNode("//postIP1").Attributes["value"].Value;


                string cur_url = url_8090;  //假设先检查这个网址有效性
                string backup_url = url_80;
                byte backup_type = 0;  //1:Byte.Type = 1   2: Byte.Type = 2  
                string cur_url_dataStr = string.Empty;  //web获取到的网页数据

                // The first address is preferred; backup_type records which one answered so that
                // both the decoding in Htmltxt and the parsing switch below match that page's
                // layout. When neither answers, the method returns here and posts nothing, not
                // even the fallback entity.
                if (CheckUrlIsExists(cur_url))
                {
                    backup_type = 1;
                    cur_url_dataStr = cur_url;
                }
                else if (CheckUrlIsExists(backup_url))
                {
                    backup_type = 2;
                    cur_url_dataStr = backup_url;
                }
                else
                    return;
                //下面处理获取到的网页数据信息

                datastr = Htmltxt(cur_url_dataStr, backup_type);
                string IpAddress = string.Empty;   //ip地址
                int city_end;
                ProvinceCode pc;
                CityCode cc;
                //根据不同的网页类型采用不同的方式处理 ip.cn ip.tool.chinaz.com
                switch (backup_type)
                {
                    case 1:
                        // Layout 1: the IP is taken to start 40 characters past the marker and to
                        // end at the next '<' inside a 20-character window; with no '<' in the
                        // window IndexOf gives -1, Substring throws and the catch supplies the
                        // values.
                        int_start = datastr.IndexOf("您的IP") + 40;
                        convertedStr = datastr.Substring(int_start, 20);
                        int_length = convertedStr.IndexOf("<");
                        IpAddress = convertedStr.Substring(0, int_length);
                        //可获取到来自 省 城市 的信息
                        city_end = datastr.IndexOf("<dt>来自</dt>") + 25;
                        // The location text runs from 25 characters past the marker to 3
                        // characters before the next link tag, so the result depends on the exact
                        // markup between them.
                        int_length = datastr.IndexOf("<a href", city_end) - 3;
                        cityStr = datastr.Substring(city_end, int_length - city_end);
                        break;
                    case 2:
                        // Layout 2: a 100-character window from the marker; the IP runs from the
                        // first space to the first run of twelve spaces, so the value keeps that
                        // leading space.
                        int_start = datastr.IndexOf("您的IP地址是&nbsp;&nbsp;&nbsp;&nbsp;");
                        convertedStr = datastr.Substring(int_start, 100);
                        int_start = convertedStr.IndexOf(" ");
                        int_length = convertedStr.IndexOf("            ");//12 ip 结尾 
                        IpAddress = convertedStr.Substring(int_start, int_length - int_start);
                        city_end = 0;
                        // In this layout the location is read from the very start of the page, up
                        // to its first space within 30 characters; a shorter page or no space
                        // there throws.
                        string cityGt = datastr.Substring(city_end, 30);
                        int_length = cityGt.IndexOf(' ');
                        cityStr = cityGt.Substring(0, int_length);
                        break;
                }

                // For example cityStr "广东省深圳市": IndexOf("省") is 2, so provinceStr is "广东省" and the
                // else branch leaves cityStr as "深圳市". Without "省", IndexOf returns -1,
                // Substring(0, 0) yields an empty string, and the checks below apply.
                provinceStr = cityStr.Substring(0, cityStr.IndexOf("省") + 1);   //先简单分离省份信息
                if (string.IsNullOrEmpty(provinceStr))
                {
                    // The prefix up to the first "区", then up to the first "市", is tried while
                    // cityStr stays whole; for "北京市" there is no "区", so provinceStr and cityStr
                    // both become "北京市".
                    provinceStr = cityStr.Substring(0, cityStr.IndexOf("区") + 1);
                    if (string.IsNullOrEmpty(provinceStr))
                        provinceStr = cityStr.Substring(0, cityStr.IndexOf("市") + 1);
                }
                else
                {  //是省 就除去省字 得到城市信息
                    cityStr = cityStr.Substring(provinceStr.Length);
                }
                entity.ipAddress = IpAddress;
                entity.macAddress = getLocalMac();
                entity.driverName = "G91ProDriver";
                entity.systemVersion = GetSystem().ToString();
                // Enum.Parse matches the Chinese name to a member of ProvinceCode or CityCode, and
                // the stored code is the member's numeric value; a name with no such member
                // throws, and the catch then overwrites every field set above.
                pc = (ProvinceCode)Enum.Parse(typeof(ProvinceCode), provinceStr);
                entity.provinceCode = ((int)pc).ToString();
                cc = (CityCode)Enum.Parse(typeof(CityCode), cityStr);
                entity.cityCode = ((int)cc).ToString();
            }
            catch (Exception)
            {
                entity.ipAddress = "203.0.113.131";
                entity.macAddress = "未知";
                entity.driverName = "G91ProDriver";
                entity.systemVersion = GetSystem().ToString();
                entity.provinceCode = "未知";
                entity.cityCode = "未知";
            }
            //信息写入数据库中
            //构建xml数据包
            string paramter = BuildXml(entity);
            string url = postUrl;
            // The post address gets a HEAD check first; the server's reply to the post itself is
            // discarded.
            if (!CheckUrlIsExists(url))
            {
                return;
            }
            OpenReadWithHttp(url, paramter, "utf-8");
        }

        //在检测到新版本下载更新包之后重新生成要通知服务器的xml参数
        public DriverEntity CheckNewSoftVersion()
        {
            string driverUpdateXMl = string.Empty;

            // Asks the update server for its driver entries, mirrors them into the local
            // UpdateInfro.xml, and sets checkVar true only when the server's version is higher
            // than the local one. driverInfroList must already be filled by LoadNowDriverInfro; on
            // an empty list the index below throws.
            DriverEntity returnValue = new DriverEntity();

            if (!CheckUrlIsExists(driverInfroList[0]))
            {
                returnValue.checkVar = false;
                return returnValue;
            }

            // The body sent is the entire local UpdateInfro.xml text held in the list's last
            // entry; an empty reply, which is also what OpenReadWithHttp returns on any error,
            // ends the check with checkVar false.
            string httpReturnValue = OpenReadWithHttp(driverInfroList[0], driverInfroList[driverInfroList.Count - 1], "utf-8");
            if (string.IsNullOrEmpty(httpReturnValue))
            {
                returnValue.checkVar = false;
                return returnValue;
            }
            //分析数据 
            XmlDocument document = new XmlDocument();
            document.LoadXml(httpReturnValue);
            // The reply's elements sit in this data contract namespace, so each XPath below uses
            // the bound prefix v; a missing element gives null and the InnerText access throws to
            // the caller.
            XmlNamespaceManager manager = new XmlNamespaceManager(new XmlDocument().NameTable);
            manager.AddNamespace("v", "http://schemas.datacontract.org/2004/07/CommonEntity");
            returnValue.driver_id = int.Parse(document.SelectSingleNode("//v:driver_id", manager).InnerText);
            returnValue.driver_name = document.SelectSingleNode("//v:driver_name", manager).InnerText;
            returnValue.driver_version = document.SelectSingleNode("//v:driver_version", manager).InnerText;
            returnValue.down_Url = document.SelectSingleNode("//v:down_Url", manager).InnerText;
            returnValue.creat_Time = document.SelectSingleNode("//v:creat_Time", manager).InnerText;
            returnValue.driver_Memo = document.SelectSingleNode("//v:driver_Memo", manager).InnerText;
            //将传过来的新版驱动信息写到本地更新文件中            
            document.DocumentElement.RemoveAttribute("xmlns:i");
            // Renaming every "xmlns" to "xmlns1" turns the default namespace declaration into an
            // ordinary attribute, so after reloading and removing it the elements have no
            // namespace and land in the local file with plain names, as unprefixed lookups such as
            // LoadServerDriverInfro's expect.
            string xmlStr = document.InnerXml.Replace("xmlns", "xmlns1");
            document.LoadXml(xmlStr);
            document.DocumentElement.RemoveAttribute("xmlns1");

            XmlDocument localDoc = new XmlDocument();
            string localFilename = string.Empty;
            // On Vista and later the local copy is in the roaming application data folder,
            // otherwise under the program's DataFile folder; the file must already exist and
            // contain ArrayOfDriverEntity.
            if (IsHighSystemVersion())
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                localFilename = path + "\\G91ProDriver\\UpdateFile\\UpdateInfro.xml";
            }
            else
                localFilename = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\UpdateFile\\UpdateInfro.xml";
            localDoc.Load(localFilename);

            XmlNode node = localDoc.SelectSingleNode("//ArrayOfDriverEntity");
            // RemoveAll clears the local list's children and attributes, then each child of the
            // reply's list is deep-imported and appended, so the local list becomes a copy of the
            // server's; the unprefixed name matches because the namespace was stripped above.
            node.RemoveAll();  //删除节点下的所有节点
            foreach (XmlNode child in document.SelectSingleNode("//ArrayOfDriverEntity", manager))
            {
                XmlNode upnode = localDoc.ImportNode(child, true);
                node.AppendChild(upnode);
            }
            // Saved before the version test, so the file is rewritten even when no newer version
            // is found.
            localDoc.Save(localFilename);

            // Both strings must parse as Version: a server "1.2.0" against a local "1.1.9"
            // compares greater and gives true, equal versions give false, and a malformed string
            // throws.
            Version newVersion = new Version(returnValue.driver_version);
            if (newVersion.CompareTo(new Version(driverInfroList[2])) > 0)
            {
                returnValue.checkVar = true;
            }
            else { returnValue.checkVar = false; }
            return returnValue;
        }

        /// <summary>
        /// 通过HTTP向指定服务器发送数据
        /// </summary>
        /// <param name="URL">URL</param>
        /// <param name="strPostdata">数据字符串</param>
        /// <param name="strEncoding">编码格式</param>
        /// <returns></returns>
        public string OpenReadWithHttp(string URL, string strPostdata, string strEncoding)
        {
            // Posts strPostdata, always encoded as UTF-8, as a form body with a 30-second timeout,
            // then reads the whole reply decoded with strEncoding. Any failure, including an error
            // status or an unknown encoding name, returns an empty string, which callers treat as
            // no answer.
            try
            {
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                byte[] postdata = encoding.GetBytes(strPostdata);
                HttpWebRequest myrequest = (HttpWebRequest)WebRequest.Create(URL);
                myrequest.Timeout = 30000;
                myrequest.Method = "post";
                myrequest.ContentType = "application/x-www-form-urlencoded";
                myrequest.ContentLength = postdata.Length;
                Stream newStream = myrequest.GetRequestStream();
                // Send the data.
                newStream.Write(postdata, 0, postdata.Length);
                newStream.Close();
                // Disposing the reader closes the response stream, which releases the connection.
                HttpWebResponse response = (HttpWebResponse)myrequest.GetResponse();
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding(strEncoding)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 创建Xml字符串
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public string BuildXml(CustomEntity entity)
        {
            // Produces one element under Root per CustomEntity property, named after the property
            // and holding its escaped text.
            StringBuilder builder = new StringBuilder();
            builder.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n");
            builder.Append("<Root>\r\n");
            try
            {
                // Non-public instance properties are included too; reflection does not guarantee
                // declaration order, so element order may differ.
                System.Reflection.PropertyInfo[] properties = typeof(CustomEntity).GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty);
                foreach (System.Reflection.PropertyInfo property in properties)
                {
                    object val = typeof(CustomEntity).InvokeMember(property.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetProperty, null, entity, null);
                    builder.Append("<" + property.Name + ">");
                    builder.Append(FixXml(ConvertToString(val)));
                    builder.Append("</" + property.Name + ">\r\n");
                }
            }
            catch (Exception)
            {
            }
            // Root is closed even when reading a property threw, keeping only the elements written
            // before the failure.
            builder.Append("</Root>\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// 转义xml特殊字符
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string FixXml(string s)
        {
            // Ampersands are replaced first so that the entities added afterwards are not escaped
            // again: "a<b&c" becomes "a&lt;b&amp;c".
            return s.Replace("&", "&amp;").Replace(">", "&gt;")
                .Replace("<", "&lt;").Replace("\"", "&quot;").Replace("'", "&apos;");
        }

        /// <summary>
        /// Turns a property value into text: dates as year-month-day with milliseconds, enums as
        /// their number, booleans as 1 or 0, and anything else through Convert.ToString, which
        /// gives an empty string for null.
        /// </summary>
        private static string ConvertToString(object val)
        {
            if (val is DateTime)
            {
                return ((DateTime)val).ToString("yyyy-MM-dd HH:mm:ss.fff");
            }
            else if (val is Enum)
            {
                // Format "d" writes the underlying number, so a member whose value is 3 becomes
                // "3".
                return Enum.Format(val.GetType(), val, "d");
            }
            else if (val is bool)
            {
                if ((bool)val)
                    return "1";
                else
                    return "0";
            }
            else
            {
                return Convert.ToString(val);
            }
        }
        /// <summary>
        /// 获取操作系统信息，如果版本高于Win7值为3，等于Win7值为1 ，低于值为0
        /// </summary>
        /// <returns></returns>
        public int GetSystem()
        {
            // Returns 3 for version 6.2 and later (6.2, 6.3, 10.0), 1 for 6.1, and 0 for anything
            // earlier such as 6.0; callers send the result as systemVersion.
            OperatingSystem osInfo = Environment.OSVersion;
            if ((osInfo.Version.Major > 6) || ((osInfo.Version.Major == 6) && (osInfo.Version.Minor > 1)))
                return 3;
            else
                if ((osInfo.Version.Major >= 6) && (osInfo.Version.Minor == 1))
                    return 1;
                else
                    return 0;
        }

        /// <summary>
        /// Queries WMI for adapter configurations and returns the MAC of the first one with IP
        /// enabled, in the order WMI lists them, or null when there is none.
        /// </summary>
        public string getLocalMac()
        {
            string mac = null;
            ManagementObjectSearcher query = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection queryCollection = query.Get();
            foreach (ManagementObject mo in queryCollection)
            {
                // IPEnabled is a boolean whose text form is "True", so this compares strings.
                if (mo["IPEnabled"].ToString() == "True")
                {
                    mac = (mo["MacAddress"].ToString());
                    break;
                }
            }
            return mac;
        }
        //构建参数 类型为自定义类型
        public void GetCustomInfro()
        {
            // Same flow, settings and XML as GetCustom, except that a successful parse also sets
            // DriverVersion to "1.0.0".
            string datastr = string.Empty;
            string convertedStr = string.Empty;
            string cityStr = string.Empty;
            string provinceStr = string.Empty;
            string postUrl = string.Empty;
            int int_start = 0;
            int int_length = 0;
            //实体对象
            CustomEntity entity = new CustomEntity();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Application.StartupPath + "//DataFile//UpdateFile//TaskNews.xml");
                string url_8090 = doc.SelectSingleNode("//GetIpUrl1").Attributes["value"].Value;
                string url_80 = doc.SelectSingleNode("//GetIpUrl2").Attributes["value"].Value;
                postUrl = doc.SelectSingleNode("//postIP1").Attributes["value"].Value;

                string cur_url = url_8090;  //假设先检查这个网址有效性
                string backup_url = url_80;
                byte backup_type = 0;  //1:Byte.Type = 1   2: Byte.Type = 2  
                string cur_url_dataStr = string.Empty;  //web获取到的网页数据

                if (CheckUrlIsExists(cur_url))
                {
                    backup_type = 1;
                    cur_url_dataStr = cur_url;
                }
                else if (CheckUrlIsExists(backup_url))
                {
                    backup_type = 2;
                    cur_url_dataStr = backup_url;
                }
                else
                    return;
                //下面处理获取到的网页数据信息

                datastr = Htmltxt(cur_url_dataStr, backup_type);
                string IpAddress = string.Empty;   //ip地址
                int city_end;
                ProvinceCode pc;
                CityCode cc;
                //根据不同的网页类型采用不同的方式处理 ip.cn ip.tool.chinaz.com
                switch (backup_type)
                {
                    case 1:
                        int_start = datastr.IndexOf("您的IP") + 40;
                        convertedStr = datastr.Substring(int_start, 20);
                        int_length = convertedStr.IndexOf("<");
                        IpAddress = convertedStr.Substring(0, int_length);
                        //可获取到来自 省 城市 的信息
                        city_end = datastr.IndexOf("<dt>来自</dt>") + 25;
                        int_length = datastr.IndexOf("<a href", city_end) - 3;
                        cityStr = datastr.Substring(city_end, int_length - city_end);
                        break;
                    case 2:
                        int_start = datastr.IndexOf("您的IP地址是&nbsp;&nbsp;&nbsp;&nbsp;");
                        convertedStr = datastr.Substring(int_start, 100);
                        int_start = convertedStr.IndexOf(" ");
                        int_length = convertedStr.IndexOf("            ");//12 ip 结尾 
                        IpAddress = convertedStr.Substring(int_start, int_length - int_start);
                        city_end = 0;
                        string cityGt = datastr.Substring(city_end, 30);
                        int_length = cityGt.IndexOf(' ');
                        cityStr = cityGt.Substring(0, int_length);
                        break;
                }

                provinceStr = cityStr.Substring(0, cityStr.IndexOf("省") + 1);   //先简单分离省份信息
                if (string.IsNullOrEmpty(provinceStr))
                {
                    provinceStr = cityStr.Substring(0, cityStr.IndexOf("区") + 1);
                    if (string.IsNullOrEmpty(provinceStr))
                        provinceStr = cityStr.Substring(0, cityStr.IndexOf("市") + 1);
                }
                else
                {  //是省 就除去省字 得到城市信息
                    cityStr = cityStr.Substring(provinceStr.Length);
                }
                entity.ipAddress = IpAddress;
                entity.macAddress = getLocalMac();
                entity.driverName = "G91ProDriver";
                entity.systemVersion = GetSystem().ToString();
                pc = (ProvinceCode)Enum.Parse(typeof(ProvinceCode), provinceStr);
                entity.provinceCode = ((int)pc).ToString();
                cc = (CityCode)Enum.Parse(typeof(CityCode), cityStr);
                entity.cityCode = ((int)cc).ToString();
                // Set last, so an exception anywhere earlier in the try skips it, and the catch
                // does not set it either.
                entity.DriverVersion = "1.0.0";
            }
            catch (Exception)
            {
                entity.ipAddress = "203.0.113.131";
                entity.macAddress = "未知";
                entity.driverName = "G91ProDriver";
                entity.systemVersion = GetSystem().ToString();
                entity.provinceCode = "未知";
                entity.cityCode = "未知";
            }
            //信息写入数据库中
            //构建xml数据包
            string paramter = BuildXml(entity);
            string url = postUrl;
            if (!CheckUrlIsExists(url))
            {
                return;
            }
            OpenReadWithHttp(url, paramter, "utf-8");
        }

        /// <summary>
        /// 检查网址URL访问是否正常
        /// </summary>
        /// <param name="url">网址</param>
        /// <returns></returns>
        public bool CheckUrlIsExists(string url)
        {
            // Sends a HEAD request with a 10-second timeout and without following redirects. A 200
            // reply counts as reachable; an error reply counts as reachable unless it is 404, so
            // 403 or 500 still gives true; no reply at all gives false. If the error response is
            // not an HttpWebResponse, the exception status decides.
            bool Exists = false;//默认是无效URL

            HttpWebRequest req = null;
            HttpWebResponse resp = null;
            // Locking on the instance serialises checks made on the same object from different
            // threads.
            lock (this)
            {
                try
                {
                    req = (HttpWebRequest)WebRequest.Create(url);
                    req.Method = "HEAD";
                    req.Timeout = 10000;
                    req.AllowAutoRedirect = false;
                    req.ContentType = "text/html";

                    resp = (HttpWebResponse)req.GetResponse();

                    if (resp.StatusCode == HttpStatusCode.OK)
                    {
                        Exists = true;
                    }
                    // Closing frees the connection for the next request to this host.
                    resp.Close();
                }
                catch (UriFormatException)
                {
                    // No address, such as an empty one when the settings lack it: not reachable.
                    Exists = false;
                }
                catch (WebException ex)
                {
                    if (ex.Response != null)
                    {
                        try
                        {
                            Exists = (((HttpWebResponse)ex.Response).StatusCode != HttpStatusCode.NotFound);
                        }
                        catch
                        {
                            Exists = (ex.Status == WebExceptionStatus.Success);
                        }
                    }
                    else
                    {    //没有响应信息 就是网络不通 或访问的URL不正确，返回false
                        Exists = false;
                    }
                }
                return Exists;
            }
        }

        /// <summary>
        /// 载入本地信息返回驱动信息
        /// </summary>
        /// <returns></returns>
        public List<string> LoadNowDriverInfro()
        {
            // Reads the local UpdateInfro.xml into driverInfroList and returns that same list
            // object, so a later call changes what an earlier caller holds.
            XmlDocument doc = new XmlDocument();
            string localAppDataPath;
            if (IsHighSystemVersion())
            {
                localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\UpdateFile\\UpdateInfro.xml";
            }
            else
                localAppDataPath = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\UpdateFile\\UpdateInfro.xml";
            // Cleared first, so a missing file yields an empty list rather than stale entries.
            driverInfroList.Clear();
            if (File.Exists(localAppDataPath))
            {
                doc.Load(localAppDataPath);
                XmlNode node = null; //拿到节点
                // The file must hold an HttpURLAddress element with URL and a DriverLocalInfro
                // element with DriverName, DriverVersion and IsHit, or these lookups throw.
                driverInfroList.Add(doc.SelectSingleNode("//HttpURLAddress").Attributes["URL"].Value);
                node = doc.SelectSingleNode("//DriverLocalInfro");
                driverInfroList.Add(node.Attributes["DriverName"].Value);
                driverInfroList.Add(node.Attributes["DriverVersion"].Value);
                driverInfroList.Add(node.Attributes["IsHit"].Value);
                // The full document text goes last, where CheckNewSoftVersion takes it as the post
                // body.
                driverInfroList.Add(doc.InnerXml);
            }
            else
            {
                return driverInfroList;
            }
            return driverInfroList;
        }

        /// <summary>
        /// 检查当前系统是不是Vista及以上版本
        /// </summary>
        /// <returns></returns>
        public bool IsHighSystemVersion()
        {
            // Major version 6 or higher, Vista and every later release, returns true; this picks
            // between the application data and program folder paths.
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Version.Major < 6)
                return false;
            return true;
        }
    }
}
