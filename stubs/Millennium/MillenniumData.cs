// Stand-in for the chromatography database's toolkit (COM, MillenniumToolkit), which these machines
// lack. This file holds what it serves: the databases in Millennium/Data (one XML file each, embedded
// in this assembly) with their users, projects, channels with their chromatograms, and results with
// their peaks; the field names the toolkit knows; and the project of the last successful login.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace MillenniumToolkit
{
    internal class DatabaseData
    {
        public Dictionary<string, string> Passwords = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<ProjectData> Projects = new List<ProjectData>();
    }

    internal class ProjectData
    {
        public string Name;
        public List<ChannelData> Channels = new List<ChannelData>();
        public List<ResultData> Results = new List<ResultData>();
    }

    /// <summary>An acquired channel: its field values by English name and its chromatogram.</summary>
    internal class ChannelData
    {
        public int Id;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
        public float[] Times;
        public float[] Signal;
    }

    /// <summary>A result processed from one channel, with its peaks' field values.</summary>
    internal class ResultData
    {
        public int Id;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
        public List<Dictionary<string, object>> Peaks = new List<Dictionary<string, object>>();
    }

    internal static class Store
    {
        private const string Prefix = "Millennium.Data.";
        private static readonly Dictionary<string, DatabaseData> databases = new Dictionary<string, DatabaseData>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The project of the last successful login in this process; null after a database-level one.</summary>
        public static volatile ProjectData Current;

        // Display names by field type: English first, then the Chinese, Japanese and Korean ones.
        public static readonly Dictionary<string, string> ResultFields = FieldNames(
            new[] { "DateAcquired", "采集日期", "分析日", "수집날짜" },
            new[] { "DateProcessed", "处理日期", "解析日", "프로세스날짜" },
            new[] { "Injection", "进样", "注入＃", "주입" },
            new[] { "ProcessedChanDesc", "通道说明", "解析チャンネルの説明", "채널설명" },
            new[] { "ResultId", "结果ID", "結果ID", "결과ID" },
            new[] { "SampleName", "样品名称", "サンプル名", "샘플이름" },
            new[] { "Vial", "样品瓶", "バイアル", "바이알" });

        public static readonly Dictionary<string, string> PeakFields = FieldNames(
            new[] { "EndTime", "结束时间", "終了時間", "끝시간" },
            new[] { "Name", "名称", "名前", "이름" },
            new[] { "RetentionTime", "保留时间", "保持時間", "마이그레이션시간" },
            new[] { "StartTime", "开始时间", "開始時間", "시작시간" });

        public static readonly Dictionary<string, string> ChannelFields = FieldNames(
            new[] { "Channel", "通道", "チャンネル", "채널" },
            new[] { "ChannelDescription", "通道说明", "チャンネルの説明", "채널설명" },
            new[] { "ChannelId", "通道ID", "チャンネルID", "채널ID" },
            new[] { "ChannelType", "通道类型", "チャンネルの種類", "채널타입" },
            new[] { "DataEnd", "数据结束", "データ終了", "데이터끝" },
            new[] { "DataStart", "数据开始", "データ開始", "데이터시작" },
            new[] { "DateAcquired", "采集日期", "分析日", "수집날짜" },
            new[] { "Injection", "进样", "注入＃", "주입" },
            new[] { "SampleName", "样品名称", "サンプル名", "샘플이름" },
            new[] { "Vial", "样品瓶", "バイアル", "바이알" });

        // The data holds no interval or sign-off fields.
        public static readonly Dictionary<string, string> NoFields = FieldNames();

        private static Dictionary<string, string> FieldNames(params string[][] rows)
        {
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (string[] row in rows)
                foreach (string name in row) names[name] = row[0];
            return names;
        }

        /// <summary>The English name of a display name, or an error for a field the type does not have.</summary>
        public static string Field(Dictionary<string, string> names, string displayName)
        {
            string field;
            if (displayName == null || !names.TryGetValue(displayName, out field))
                throw new COMException("Unknown field: " + displayName);
            return field;
        }

        /// <summary>The values of the requested fields, by English name.</summary>
        public static Dictionary<string, object> Select(Dictionary<string, object> values, Fields fields)
        {
            Dictionary<string, object> selected = new Dictionary<string, object>();
            if (fields == null) return selected;
            foreach (string displayName in fields.Names)
            {
                string field = Field(fields.Known, displayName);
                selected[field] = values[field];
            }
            return selected;
        }

        public static object Get(Dictionary<string, object> values, Dictionary<string, string> names, string displayName)
        {
            object value;
            if (!values.TryGetValue(Field(names, displayName), out value))
                throw new COMException("Field not fetched: " + displayName);
            return value;
        }

        public static ProjectData CurrentProject()
        {
            ProjectData project = Current;
            if (project == null) throw new COMException("Not logged in to a project");
            return project;
        }

        public static string[] DatabaseNames()
        {
            List<string> names = new List<string>();
            foreach (string resource in typeof(Store).Assembly.GetManifestResourceNames())
                if (resource.StartsWith(Prefix) && resource.EndsWith(".xml"))
                    names.Add(resource.Substring(Prefix.Length, resource.Length - Prefix.Length - 4));
            return names.ToArray();
        }

        public static DatabaseData Open(string name)
        {
            lock (databases)
            {
                DatabaseData database;
                if (databases.TryGetValue(name ?? "", out database)) return database;
                foreach (string known in DatabaseNames())
                    if (string.Equals(known, name, StringComparison.OrdinalIgnoreCase))
                    {
                        using (Stream stream = typeof(Store).Assembly.GetManifestResourceStream(Prefix + known + ".xml"))
                            database = Load(stream);
                        databases[known] = database;
                        return database;
                    }
            }
            throw new COMException("Unknown database: " + name);
        }

        private static DatabaseData Load(Stream stream)
        {
            XmlDocument document = new XmlDocument();
            document.Load(stream);
            DatabaseData database = new DatabaseData();
            foreach (XmlElement user in document.DocumentElement.SelectNodes("User"))
                database.Passwords[user.GetAttribute("name")] = user.GetAttribute("password");
            foreach (XmlElement projectElement in document.DocumentElement.SelectNodes("Project"))
            {
                ProjectData project = new ProjectData();
                project.Name = projectElement.GetAttribute("name");
                Dictionary<int, ChannelData> channels = new Dictionary<int, ChannelData>();
                foreach (XmlElement element in projectElement.SelectNodes("Channel"))
                {
                    ChannelData channel = new ChannelData();
                    channel.Id = Int(element, "id");
                    string[] numbers = element.InnerText.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    channel.Times = new float[numbers.Length / 2];
                    channel.Signal = new float[numbers.Length / 2];
                    for (int i = 0; i < channel.Times.Length; i++)
                    {
                        channel.Times[i] = float.Parse(numbers[2 * i], CultureInfo.InvariantCulture);
                        channel.Signal[i] = float.Parse(numbers[2 * i + 1], CultureInfo.InvariantCulture);
                    }
                    channel.Values["Channel"] = element.GetAttribute("name");
                    channel.Values["ChannelDescription"] = element.GetAttribute("description");
                    channel.Values["ChannelId"] = channel.Id;
                    channel.Values["ChannelType"] = (mtkChannelType)Enum.Parse(typeof(mtkChannelType), "mtkChannelType" + element.GetAttribute("type"));
                    channel.Values["DataStart"] = (double)channel.Times[0];
                    channel.Values["DataEnd"] = (double)channel.Times[channel.Times.Length - 1];
                    channel.Values["DateAcquired"] = Date(element, "dateAcquired");
                    channel.Values["Injection"] = Int(element, "injection");
                    channel.Values["SampleName"] = element.GetAttribute("sample");
                    channel.Values["Vial"] = element.GetAttribute("vial");
                    channels[channel.Id] = channel;
                    project.Channels.Add(channel);
                }
                foreach (XmlElement element in projectElement.SelectNodes("Result"))
                {
                    ResultData result = new ResultData();
                    result.Id = Int(element, "id");
                    ChannelData channel = channels[Int(element, "channel")];
                    result.Values["DateAcquired"] = channel.Values["DateAcquired"];
                    result.Values["DateProcessed"] = Date(element, "dateProcessed");
                    result.Values["Injection"] = channel.Values["Injection"];
                    result.Values["ProcessedChanDesc"] = channel.Values["ChannelDescription"];
                    result.Values["ResultId"] = result.Id;
                    result.Values["SampleName"] = channel.Values["SampleName"];
                    result.Values["Vial"] = channel.Values["Vial"];
                    foreach (XmlElement peakElement in element.SelectNodes("Peak"))
                    {
                        Dictionary<string, object> peak = new Dictionary<string, object>();
                        peak["Name"] = peakElement.GetAttribute("name");
                        peak["RetentionTime"] = Double(peakElement, "retentionTime");
                        peak["StartTime"] = Double(peakElement, "startTime");
                        peak["EndTime"] = Double(peakElement, "endTime");
                        result.Peaks.Add(peak);
                    }
                    project.Results.Add(result);
                }
                database.Projects.Add(project);
            }
            return database;
        }

        private static int Int(XmlElement element, string name)
        {
            return int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);
        }

        private static double Double(XmlElement element, string name)
        {
            return double.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);
        }

        private static DateTime Date(XmlElement element, string name)
        {
            return DateTime.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);
        }
    }
}
