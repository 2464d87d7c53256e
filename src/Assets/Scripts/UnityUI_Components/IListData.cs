// Marks the data types a ManagedScrollList can show (each list item casts it back to its own type)
public interface IListData
{
}
