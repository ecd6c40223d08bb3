/// <summary>
/// data stuffs
/// </summary>
public class PStruct {
	public string name;
	public int type;
	public string x;
	public string y;
	/// <summary>
	/// Position-only form: name stays null, type stays 0, and the coordinates keep the given
	/// strings.
	/// </summary>
	public PStruct(string x, string y) {
		this.x = x; this.y = y;
	}
	public PStruct(string name, int type, string x, string y)
	{
		this.name = name;
		this.type = type;
		this.x = x;
		this.y = y;
	}
}
