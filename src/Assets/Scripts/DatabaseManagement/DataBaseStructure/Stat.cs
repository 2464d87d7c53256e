/*
 * Holds one stat definition: an identifier plus its data type and change frequency, all set by the
 * constructor and still writable afterwards.
 */
using SampleClassLibrary;

public class Stat
{
	public Stat(string statId, DataType dataType, ChangeFrequency changeFrequency)
	{
		StatId    = statId;
        this.DataType = dataType;
        this.ChangeFrequency = changeFrequency;
    }
	
	#region Public Properties
	
	public string        StatId            { get; set; }
	public DataType      DataType          { get; set; }
	public ChangeFrequency ChangeFrequency { get; set; }
	
	#endregion
}
