/*
 * Sends queued HTTP submissions described by XML files in a WebClient folder and retries failures
 * at doubling intervals. Each entry is an XML file named with an interval prefix, plus a folder of
 * the same name holding files to upload; it is sent when the current minute is a multiple of that
 * prefix. A success deletes both, while a failure logs the exception into the XML and renames both
 * to double the prefix. When no XML files remain, the scheduler entry for this job is disabled.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Basic_JobSchedulers;

namespace JALSALIA.Net
{
    public class WebClientJob : Job
    {
        public override void Execute(JobExecutionContext context)
        {
            var MINUTE = DateTime.Now.Minute;
            var FilePath = Share.IO.GetAbsolutePath(Share.IO.GetDatabaseRelativePath("WebClient"));
            var ExistTasks = true;
            if (Directory.Exists(FilePath))
            {
                var StartFiles = Directory.GetFiles(FilePath, "*.xml", SearchOption.TopDirectoryOnly);
                // i doubles each pass (1, 2, 4, 8, 16, 32), and a prefix is handled when it
                // divides the current minute: at minute 12 the 1_, 2_ and 4_ files run, at minute
                // 32 all six. At minute 0 the loop does not run.
                for (int i = 1; i <= MINUTE; i += i)
                {
                    if (MINUTE % i == 0)
                    {
                        foreach (var xmlFile in Directory.GetFiles(FilePath, (i.ToString() + "_*.xml"), SearchOption.TopDirectoryOnly))
                        {
                            // Files renamed during this run get names missing from the start
                            // snapshot, so a failed entry is not retried again in the same run.
                            if (!StartFiles.Contains(xmlFile))
                            {
                                continue;
                            }
                            var WebClientID = Path.GetFileNameWithoutExtension(xmlFile);
                            var wci = XElement.Load(xmlFile);
                            var wc = new WebClient();
                            foreach (var header in wci.Elements("Headers").Elements("Header"))
                            {
                                wc.Headers.Add(header.Element("Name").Value, header.Element("Value").Value);
                            }
                            wc.Timeout = int.Parse(wci.Element("Timeout").Value);
                            foreach (var value in wci.Elements("Values").Elements("Value"))
                            {
                                wc.Values.Add(value.Element("Name").Value, value.Element("Value").Value);
                            }
                            // The upload folder has the same name as the XML file without its
                            // extension.
                            foreach (string file in Directory.GetFiles(FilePath + WebClientID))
                            {
                                wc.Files.Add(new FileInfo(file));
                            }
                            try
                            {
                                wc.Submit(wci.Element("Url").Value);
                            }
                            catch (Exception e)
                            {
                                wci.Element("Exceptions").Add(new XElement("Exception", new XAttribute("Date", DateTime.Now), new XElement("Source", new XCData(e.Source)), new XElement("StackTrace", new XCData(e.StackTrace)), new XElement("Message", new XCData(e.Message))));
                                wci.Save(xmlFile);
                                // Below 30 the prefix doubles, so retries come after 2, 4 and so
                                // on up to 32 minutes; once at 32 the entry keeps its name and
                                // runs only at minute 32 of each hour, adding each failure to
                                // Exceptions.
                                if (i < 30)
                                {
                                    // The new GUID keeps the renamed entry from colliding with
                                    // another entry that has the same prefix.
                                    var newFolder = (i + i).ToString() + "_" + Guid.NewGuid().ToString();
                                    Directory.Move(FilePath + WebClientID, FilePath + newFolder);
                                    File.Move(xmlFile, FilePath + newFolder + ".xml");
                                }
                                continue;
                            }
                            // A sent entry is removed, first its folder and then its XML file.
                            Directory.Delete(FilePath + WebClientID, true);
                            File.Delete(xmlFile);
                        }
                    }
                }
                //如果不存在任务，则关闭作业
                if (Directory.GetFiles(FilePath, "*.xml", SearchOption.TopDirectoryOnly).Length == 0)
                {
                    ExistTasks = false;
                }
            }
            else
            {
                ExistTasks = false;
            }
            if (!ExistTasks)
            {
                // Only the first valid scheduler entry of this job's type is marked invalid and
                // saved.
                var job = Basic_JobSchedulers.JobSchedulers.GetJobs().Where(j => j.JobType == typeof(WebClientJob).FullName && j.Valid).FirstOrDefault();
                if (job != null)
                {
                    job.Valid = false;
                    Basic_JobSchedulers.JobSchedulers.UpdateJob(job);
                }
            }
        }
    }
}
