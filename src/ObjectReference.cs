using Tekla.Structures;

/// <summary>
/// Name and Identifier are fixed after construction; only Count can change, and nothing here
/// checks its value.
/// </summary>
internal class ObjectReference
{
	private string name;

	private Identifier identifier;

	private int count;

	public string Name
	{
		get
		{
			return this.name;
		}
		private set
		{
			this.name = value;
		}
	}

	public Identifier Identifier
	{
		get
		{
			return this.identifier;
		}
		private set
		{
			this.identifier = value;
		}
	}

	public int Count
	{
		get
		{
			return this.count;
		}
		set
		{
			this.count = value;
		}
	}

	public ObjectReference(string name, Identifier identifier)
	{
		// Every reference starts at a count of 1, never 0.
		this.Count = 1;
		this.Name = name;
		this.Identifier = identifier;
	}
}
