// Stand-in for the chromatography database's toolkit (COM, MillenniumToolkit), which these machines
// lack. This file holds the objects the add-in calls: Project logs in and lists databases and
// projects; ResultViewer fetches results with their peaks, ChannelViewer channels, and Chrom a
// channel's chromatogram, all from the project of the last successful login (MillenniumData.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;

namespace MillenniumToolkit
{
    public enum mtkFieldType
    {
        mtkFieldResult,
        mtkFieldInterval,
        mtkFieldPeak,
        mtkFieldSignOff,
        mtkFieldTypeName
    }

    public enum mtkCriteria
    {
        mtkCriteriaNone,
        mtkCriteriaAll,
        mtkCriteriaIDs
    }

    public enum mtkChannelType
    {
        mtkChannelTypeChannel,
        mtkChannelTypeTrigger
    }

    public class Project
    {
        private DatabaseData database;

        /// <summary>The names of the databases (string[]); needs no login.</summary>
        public object Services
        {
            get { return Store.DatabaseNames(); }
        }

        /// <summary>The project paths of the database logged in to (string[]), parents first.</summary>
        public object Names
        {
            get
            {
                if (database == null) throw new COMException("Not logged in to a database");
                List<string> names = new List<string>();
                foreach (ProjectData project in database.Projects) names.Add(project.Name);
                return names.ToArray();
            }
        }

        /// <summary>Logs in to a database, and to one of its projects unless project is empty.</summary>
        public void Login(string database, string project, string user, string password)
        {
            DatabaseData data = Store.Open(database);
            string stored;
            if (user == null || !data.Passwords.TryGetValue(user, out stored) || stored != password)
                throw new COMException("Wrong user name or password");
            ProjectData projectData = null;
            if (!string.IsNullOrEmpty(project))
            {
                foreach (ProjectData candidate in data.Projects)
                    if (string.Equals(candidate.Name, project, StringComparison.OrdinalIgnoreCase)) projectData = candidate;
                if (projectData == null) throw new COMException("Unknown project: " + project);
            }
            this.database = data;
            Store.Current = projectData;
        }
    }

    public class ProjectClass : Project
    {
    }

    /// <summary>The display names of the fields to fetch, of one field type.</summary>
    public class Fields
    {
        internal List<string> Names = new List<string>();

        public mtkFieldType Type { get; set; }

        public void Add(string displayName)
        {
            Names.Add(displayName);
        }

        internal Dictionary<string, string> Known
        {
            get
            {
                switch (Type)
                {
                    case mtkFieldType.mtkFieldResult: return Store.ResultFields;
                    case mtkFieldType.mtkFieldPeak: return Store.PeakFields;
                    case mtkFieldType.mtkFieldTypeName: return Store.ChannelFields;
                    default: return Store.NoFields;
                }
            }
        }
    }

    public class Ids
    {
        internal List<int> Items = new List<int>();

        public void Add(object id)
        {
            Items.Add(Convert.ToInt32(id, CultureInfo.InvariantCulture));
        }
    }

    public class ResultViewer
    {
        public mtkCriteria Criteria { get; set; }
        public Fields Fields { get; set; }
        public Fields IntervalFields { get; set; }
        public Fields PeakFields { get; set; }
        public Fields SignOffFields { get; set; }
        public Ids Ids { get; set; }

        /// <summary>The results of the project (Results): all of them, or those in Ids for mtkCriteriaIDs.</summary>
        public object Fetch()
        {
            Results results = new Results();
            foreach (ResultData data in Store.CurrentProject().Results)
            {
                if (Criteria == mtkCriteria.mtkCriteriaIDs && (Ids == null || !Ids.Items.Contains(data.Id))) continue;
                Result result = new Result();
                result.ID = data.Id;
                result.values = Store.Select(data.Values, Fields);
                if (PeakFields != null && PeakFields.Names.Count > 0)
                {
                    List<Peak> peaks = new List<Peak>();
                    foreach (Dictionary<string, object> values in data.Peaks)
                    {
                        Peak peak = new Peak();
                        peak.values = Store.Select(values, PeakFields);
                        peaks.Add(peak);
                    }
                    result.Peaks = peaks;
                }
                results.items.Add(result);
            }
            return results;
        }
    }

    public class Results
    {
        internal List<Result> items = new List<Result>();

        public int Count
        {
            get { return items.Count; }
        }

        public object Item(int index)
        {
            return items[index];
        }
    }

    public class Result
    {
        internal Dictionary<string, object> values;

        public object ID { get; internal set; }

        /// <summary>The peaks (of Peak), or null when no peak fields were fetched.</summary>
        public IEnumerable Peaks { get; internal set; }

        public object Get(string field)
        {
            return Store.Get(values, Store.ResultFields, field);
        }
    }

    public class Peak
    {
        internal Dictionary<string, object> values;

        public object Get(string field)
        {
            return Store.Get(values, Store.PeakFields, field);
        }
    }

    public class ChannelViewer
    {
        public mtkCriteria Criteria { get; set; }
        public Fields Fields { get; set; }

        /// <summary>True gives every value as its text in the current culture.</summary>
        public bool FormatData { get; set; }

        /// <summary>All channels of the project; this viewer takes no ids to select by.</summary>
        public Channels Fetch()
        {
            if (Criteria == mtkCriteria.mtkCriteriaIDs) throw new COMException("No channel ids to fetch by");
            Channels channels = new Channels();
            foreach (ChannelData data in Store.CurrentProject().Channels)
            {
                Channel channel = new Channel();
                channel.ID = data.Id;
                channel.values = Store.Select(data.Values, Fields);
                if (FormatData)
                    foreach (string field in new List<string>(channel.values.Keys))
                        channel.values[field] = Convert.ToString(channel.values[field], CultureInfo.CurrentCulture);
                channels.items.Add(channel);
            }
            return channels;
        }
    }

    public class Channels
    {
        internal List<Channel> items = new List<Channel>();

        public int Count
        {
            get { return items.Count; }
        }

        public object Item(int index)
        {
            return items[index];
        }
    }

    public class Channel
    {
        internal Dictionary<string, object> values;

        public object ID { get; internal set; }

        public object Get(string field)
        {
            return Store.Get(values, Store.ChannelFields, field);
        }
    }

    public class Chrom
    {
        private readonly Ids ids = new Ids();

        public Ids Ids
        {
            get { return ids; }
        }

        /// <summary>
        /// The chromatogram of the first channel in Ids as object[] { float[] minutes, float[] signal },
        /// from point start to point end; -1 for either means from the first or to the last point.
        /// </summary>
        public object GetChrom(int start, int end)
        {
            if (ids.Items.Count == 0) throw new COMException("No channel id given");
            foreach (ChannelData data in Store.CurrentProject().Channels)
            {
                if (data.Id != ids.Items[0]) continue;
                int first = start < 0 ? 0 : Math.Min(start, data.Times.Length);
                int last = end < 0 ? data.Times.Length - 1 : Math.Min(end, data.Times.Length - 1);
                int count = Math.Max(0, last - first + 1);
                float[] times = new float[count];
                float[] signal = new float[count];
                Array.Copy(data.Times, first, times, 0, count);
                Array.Copy(data.Signal, first, signal, 0, count);
                return new object[] { times, signal };
            }
            throw new COMException("Unknown channel id: " + ids.Items[0]);
        }
    }
}
