namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A camera or server of the caller's. The library reads it and never implements it.
    /// </summary>
    public interface MIEntity
    {
        string Name { get; }

        string ObjName { get; }

        string Remark { get; }

        MIEntity HostServer { get; }

        MLoginInfo LoginInfo { get; }
    }

    /// <summary>
    /// How a server is logged in to.
    /// </summary>
    public class MLoginInfo
    {
        public string ServerIP { get; set; }

        public int ServerPort { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }
}
