/*
 * Asks a server for news items for this driver and records new ones locally, and reads the cached
 * driver entries from UpdateInfro.xml. CheckNews takes the last seen task ID and the server
 * address from TaskNews.xml, posts a request through OpenReadWithHttp and parses the XML reply.
 * When the item is newer and addressed to this driver, it stores the new ID, appends a history
 * entry and saves any attached image as a PNG. IsHighSystemVersion decides whether these files sit
 * under the roaming application data folder or the program folder, and LoadServerDriverInfro
 * refills both lists from the local update file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Xml;
using Common.Entity;
using System.Management;
using System.Drawing;

namespace AutoUpdateServer
{
    /// <summary>
    /// 检测更新
    /// </summary>
    public class Up
    {
        public ArrayList mylist = new ArrayList();//队列列表

        /// <summary>
        /// Refilled by LoadServerDriverInfro with one entry per ArrayOfDriverEntity child, each
        /// holding only name, version and download URL.
        /// </summary>
        public List<DriverEntity> _liServerEntity = new List<DriverEntity>();  //用于保存xml配置文件中的所有节点信息
        /// <summary>
        /// After LoadServerDriverInfro it holds two entries: DriverName, then DriverVersion.
        /// </summary>
        public List<string> _driverInfroList = new List<string>();  //驱动信息列表


        /// <summary>
        /// 检查当前系统是不是Vista及以上版本
        /// </summary>
        /// <returns></returns>
        public bool IsHighSystemVersion()
        {
            OperatingSystem osInfo = Environment.OSVersion;
            if (osInfo.Version.Major < 6)
                return false;
            return true;
        }

        /// <summary>
        /// The same HEAD test as in GetUserInfro, but with a 5-second timeout and with redirects
        /// followed by default. Only WebException is caught, so an address that new Uri rejects
        /// throws to the caller.
        /// </summary>
        public bool CheckUrlIsExists(string url)
        {
            lock (this)
            {
                bool Exists = false;//默认是无效URL
                try
                {
                    Uri myUri = new Uri(url);
                    HttpWebRequest httpWebRequest = WebRequest.Create(myUri) as HttpWebRequest;
                    httpWebRequest.Method = "HEAD";
                    httpWebRequest.Timeout = 5000;
                    WebResponse response = httpWebRequest.GetResponse();
                    HttpWebResponse httpResponse = (HttpWebResponse)response;
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        Exists = true;
                    }
                    // Closing frees the connection for the next request to this host.
                    response.Close();
                }
                catch (WebException ex)
                {
                    if (ex.Response != null)
                    {
                        try
                        {
                            // Any error status except 404 still counts as reachable; a 503 reply,
                            // for example, returns true.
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
        /// Posts the text as UTF-8 with a form content type and a 30-second timeout, and returns
        /// the reply decoded with strEncoding, or an empty string on any failure including an error
        /// status.
        /// </summary>
        public string OpenReadWithHttp(string URL, string strPostdata, string strEncoding)
        {
            try
            {
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                byte[] postdata = encoding.GetBytes(strPostdata);

                HttpWebRequest httpWebRequest = WebRequest.Create(URL) as HttpWebRequest;
                httpWebRequest.Timeout = 30000;
                httpWebRequest.Method = "post";
                httpWebRequest.ContentType = "application/x-www-form-urlencoded";
                httpWebRequest.ContentLength = postdata.Length;

                Stream newStream = httpWebRequest.GetRequestStream();
                // Send the data.
                newStream.Write(postdata, 0, postdata.Length);
                newStream.Close();
                HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse();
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
        /// 检查最新消息
        /// </summary>
        /// <returns></returns>
        public TaskEntity CheckNews()
        {
            // GetNews ends true only when a newer, matching item was recorded locally; errors
            // while loading the local file or reading the reply's fields are not caught here.
            string localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\G91ProDriver\\UpdateFile";
            string image_path = string.Empty;
            string localFilename = string.Empty;
            TaskEntity entity = new TaskEntity();
            if (IsHighSystemVersion())
            {
                localFilename = localAppDataPath + "\\TaskNews.xml";
                image_path = localAppDataPath + "\\image\\";
            }
            else
            {
                localFilename = AppDomain.CurrentDomain.BaseDirectory + "DataFile\\UpdateFile\\TaskNews.xml";
                image_path = AppDomain.CurrentDomain.BaseDirectory + "image\\";
            }

            string oldTaskID = string.Empty;

            XmlDocument doc = new XmlDocument();
            doc.Load(localFilename);
            XmlNode node = doc.SelectSingleNode("//NewsTaskList");
            // The loop leaves oldTaskID holding the TaskID of the last child; the list needs at
            // least one child with a numeric TaskID, or int.Parse further down throws.
            foreach (XmlNode child in node.ChildNodes)
            {
                oldTaskID = child.Attributes["TaskID"].Value;
            }

            string url = doc.SelectSingleNode("//HttpURLAddress").Attributes["URL"].Value;
            // The body is plain text, a command word and the driver name joined by a comma, not
            // form-encoded pairs.
            string taskPostPara = "getNewTask," + "G91ProDriver";
            string postResult = OpenReadWithHttp(url, taskPostPara, "utf-8");
            // OpenReadWithHttp returns an empty string on failure, so an empty or non-TaskEntity
            // reply counts as no news and returns with GetNews false.
            if (string.IsNullOrEmpty(postResult) || !postResult.StartsWith("<TaskEntity"))
            {
                entity.GetNews = false;
                return entity;
            }

            doc = new XmlDocument();
            //分析数据 
            doc.LoadXml(postResult);
            // Reply elements are in the data contract namespace bound here to v; a missing element
            // makes SelectSingleNode return null and the InnerText access throws.
            XmlNamespaceManager manager = new XmlNamespaceManager(new XmlDocument().NameTable);
            manager.AddNamespace("v", "http://schemas.datacontract.org/2004/07/CommonEntity");
            entity.TaskID = int.Parse(doc.SelectSingleNode("//v:TaskID", manager).InnerText);
            entity.title = doc.SelectSingleNode("//v:title", manager).InnerText;
            entity.content = doc.SelectSingleNode("//v:content", manager).InnerText;
            entity.linkUrl = doc.SelectSingleNode("//v:linkUrl", manager).InnerText;
            entity.Base64Img = doc.SelectSingleNode("//v:Base64Img", manager).InnerText;
            if (!string.IsNullOrEmpty(entity.Base64Img))
            {
                // The MemoryStream stays open because Image.FromStream needs its source stream for
                // as long as the image is used.
                var image = Convert.FromBase64String(entity.Base64Img);
                var stream = new MemoryStream(image);
                entity.img = Image.FromStream(stream);
            }
            entity.TaskType = doc.SelectSingleNode("//v:TaskType", manager).InnerText;
            entity.creatTime = doc.SelectSingleNode("//v:creatTime", manager).InnerText;
            entity.MactchDriver = doc.SelectSingleNode("//v:MactchDriver", manager).InnerText;

            //先对比ID 并检查消息是否适用于本驱动
            if (int.Parse(oldTaskID) < entity.TaskID && (entity.MactchDriver == "全部" || entity.MactchDriver == "G91ProDriver"))
            {
                //将TaskNews文件中的TaskID字段更新
                doc = new XmlDocument();
                // Reached only when the received TaskID is above the stored one and MactchDriver
                // is "全部" or this driver's name: stored 5 and received 7 records the item, while
                // receiving 5 again leaves the file untouched. The file is reloaded because doc
                // now holds the reply.
                doc.Load(localFilename);
                node = doc.SelectSingleNode("//NewsTaskList");
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Every child of NewsTaskList gets the new ID, so the next run compares
                    // against it.
                    child.Attributes["TaskID"].Value = entity.TaskID.ToString();
                }
                //添加消息历史记录
                XmlElement historyElement = doc.CreateElement("NewsHistory");

                XmlElement messageid = doc.CreateElement("MessageID");
                messageid.InnerText = entity.TaskID.ToString();
                historyElement.AppendChild(messageid);

                XmlElement messtype = doc.CreateElement("MessageType");
                messtype.InnerText = entity.TaskType;
                historyElement.AppendChild(messtype);

                XmlElement messTitle = doc.CreateElement("MessageTitle");
                messTitle.InnerText = entity.title;
                historyElement.AppendChild(messTitle);

                XmlElement messReceviceTime = doc.CreateElement("ReceviceTime");
                // Local time in the current culture's default format.
                messReceviceTime.InnerText = DateTime.Now.ToString();
                historyElement.AppendChild(messReceviceTime);

                XmlElement messageContent = doc.CreateElement("MessageContent");
                messageContent.InnerText = entity.content;
                historyElement.AppendChild(messageContent);

                XmlElement messageUrl = doc.CreateElement("MessageUrl");
                messageUrl.InnerText = entity.linkUrl;
                historyElement.AppendChild(messageUrl);

                XmlElement messageImageBase64Str = doc.CreateElement("MessageBase64Img");
                if (entity.img != null)
                {
                    if (!Directory.Exists(image_path)) Directory.CreateDirectory(image_path);
                    // Named by the current tick count so each saved image gets its own file.
                    string path = image_path + DateTime.Now.Ticks + ".png";
                    using (FileStream file = File.Create(path)) entity.img.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                    // This element stores the saved file's path, not Base64 data; it stays empty
                    // when the item had no image.
                    messageImageBase64Str.InnerText = path;  //存储图片名称
                }

                historyElement.AppendChild(messageImageBase64Str);

                // NewsHistoryList must already exist in the file, or AppendChild on null throws.
                node = doc.SelectSingleNode("//NewsHistoryList");
                node.AppendChild(historyElement);
                entity.GetNews = true;
                doc.Save(localFilename);
            }
            return entity;
        }

        /// <summary>
        /// 载入本地驱动信息
        /// </summary>
        /// <returns></returns>
        private string LoadServerDriverInfro()
        {
            // Clears both lists, then returns the full local XML text, or an empty string with
            // both lists empty when the file is missing.
            _driverInfroList.Clear();
            _liServerEntity.Clear();     //清空节点信息
            string localFilename = string.Empty;
            // Outside the application data case the path is UpdateFile\UpdateInfro.xml directly
            // under the program folder, without the DataFile folder that GetUserInfro uses.
            if (IsHighSystemVersion())
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                localFilename = path + "\\G91ProDriver\\UpdateFile\\UpdateInfro.xml";
            }
            else
                localFilename = AppDomain.CurrentDomain.BaseDirectory + "UpdateFile\\UpdateInfro.xml";
            if (!File.Exists(localFilename))
            {
                return "";
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(localFilename);
            XmlNode node = null; //拿到节点
            //带有子节点的节点
            node = doc.SelectSingleNode("//ArrayOfDriverEntity");
            // Child names are looked up without a namespace, the form CheckNewSoftVersion writes
            // after stripping the server's namespace; an entry lacking any of the three elements
            // throws.
            foreach (XmlNode child in node.ChildNodes)
            {
                DriverEntity entity = new DriverEntity();
                entity.driver_name = child.SelectSingleNode("driver_name").InnerText;
                entity.driver_version = child.SelectSingleNode("driver_version").InnerText;
                entity.down_Url = child.SelectSingleNode("down_Url").InnerText;
                _liServerEntity.Add(entity);
            }
            // Unlike driverInfroList in GetUserInfro, this list gets no server URL, IsHit flag or
            // XML text.
            node = doc.SelectSingleNode("//DriverLocalInfro");
            _driverInfroList.Add(node.Attributes["DriverName"].Value);
            _driverInfroList.Add(node.Attributes["DriverVersion"].Value);
            return doc.InnerXml;
        }
    }
}
