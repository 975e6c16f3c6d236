namespace DALMELIO.Model.ISDK.Record
{
    /// <summary>
    /// A recording kept on the local machine.
    /// </summary>
    public interface ILocalRecord
    {
    }
}
