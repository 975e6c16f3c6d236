using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A recording kept on a server: the encoder it belongs to, the range to play and the range
    /// of the whole record.
    /// </summary>
    public class MManageServerRecordInfo
    {
        public MIEntity RelationEncoder { get; set; }

        public int LevelID { get; set; }

        public DateTime BeginPlayTime { get; set; }

        public DateTime EndPlayTime { get; set; }

        public DateTime BeginDateTime { get; set; }

        public DateTime EndDateTime { get; set; }
    }
}
