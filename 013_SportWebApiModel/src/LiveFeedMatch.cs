/*
 * Defines the XML shape of a live feed: an Events list of Event entries. Each entry has pre-live
 * and live ids as attributes, a match name, two contestant names and a Live block. That block
 * holds the current period number, the tennis first server and a Periods list of per-period
 * scores. The parameterless constructors are there because XmlSerializer needs them to create
 * objects while reading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Sport.WebApi.Model
{
    [XmlType("Events")]
    public class LiveFeedMatches : List<LiveFeedMatch>
    {

    }

    [XmlType("Event")]
    public class LiveFeedMatch
    {
        /// <summary>
        /// Written as attributes of the Event element rather than as child elements.
        /// </summary>
        [XmlAttribute("PreLiveId")]
        public int PreLiveId;

        [XmlAttribute("LiveId")]
        public int LiveId;

        /// <summary>
        /// Fields without XML attributes become child elements named after the field.
        /// </summary>
        public string MatchName;

        public string Contestant1Name;

        public string Contestant2Name;

        [XmlElement("Live")]
        public LiveFeedInfo Live { get; set; }

        public LiveFeedMatch()
        {
            this.Live = new LiveFeedInfo();
        }

        /// <summary>
        /// matchName must be non-null, or Contains throws. Names without " - " leave both
        /// contestant fields null.
        /// </summary>
        public LiveFeedMatch(string matchName)
        {
            this.MatchName = matchName;
            if (matchName.Contains(" - "))
            {
                // For example, "Lyon - Nice" gives "Lyon" and "Nice", and "A - B - C" keeps only
                // "A" and "B". "A - " yields a single entry after RemoveEmptyEntries, so reading
                // index 1 throws.
                var contestantNames = matchName.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
                this.Contestant1Name = contestantNames[0].Trim();
                this.Contestant2Name = contestantNames[1].Trim();
            }
            this.Live = new LiveFeedInfo();
        }
    }

    public class LiveFeedInfo
    {
        public int CurrentPeriodSeqNo;

        public LiveFeedTennisInfo TennisInfo;

        /// <summary>
        /// Written as a Periods wrapper element holding one Period element per entry.
        /// </summary>
        [XmlArray("Periods")]
        [XmlArrayItem("Period", typeof(LiveFeedPeriod))]
        public List<LiveFeedPeriod> Periods { get; set; }

        public LiveFeedInfo()
        {
            this.Periods = new List<LiveFeedPeriod>();
        }
    }

    public class LiveFeedPeriod
    {
        [XmlAttribute("SeqNo")]
        public int SeqNo;

        public LiveFeedScore Score;

        public LiveFeedPeriod(int periodNumber, int scoreTeam1, int scoreTeam2)
        {
            this.SeqNo = periodNumber;
            this.Score = new LiveFeedScore(scoreTeam1, scoreTeam2);
        }

        public LiveFeedPeriod()
        {
        }
    }

    public class LiveFeedScore
    {
        [XmlAttribute("Contestant1")]
        public int Contestant1;

        [XmlAttribute("Contestant2")]
        public int Contestant2;

        public LiveFeedScore()
        {
        }

        public LiveFeedScore(int scoreTeam1, int scoreTeam2)
        {
            this.Contestant1 = scoreTeam1;
            this.Contestant2 = scoreTeam2;
        }
    }

    public class LiveFeedTennisInfo
    {
        public int FirstServer;

        public LiveFeedTennisInfo()
        {
        }

        public LiveFeedTennisInfo(int server)
        {
            this.FirstServer = server;
        }
    }
}
