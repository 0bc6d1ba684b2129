/// <summary>
/// Holds one string, which is null until SetValue is called.
/// </summary>
internal sealed class ValueHolder
{
	/// <summary>
	/// Excel[
	/// </summary>
	private string value;
	internal ValueHolder()
	{
	}

	/// <summary>
	/// Excel[ (*_*)
	/// </summary>
	internal string GetValue()
	{
		return this.value;
	}

	/// <summary>
	/// Excel[ (*_*)
	/// </summary>
	internal void SetValue(string newValue)
	{
		this.value = newValue;
	}
}
