using Tekla.Structures;

/// <summary>
/// Name and Identifier are fixed after construction; only Revision can change, and nothing here
/// checks its value.
/// </summary>
internal class ObjectReference
{
	private string name;

	private Identifier identifier;

	private int revision;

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

	public int Revision
	{
		get
		{
			return this.revision;
		}
		set
		{
			this.revision = value;
		}
	}

	public ObjectReference(string name, Identifier identifier)
	{
		// Every reference starts at revision 1, never 0.
		this.Revision = 1;
		this.Name = name;
		this.Identifier = identifier;
	}
}
