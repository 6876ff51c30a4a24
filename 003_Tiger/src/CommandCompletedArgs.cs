namespace Tiger
{
	/// <summary>
	/// Represents a method that will handle the command
	/// </summary>
	public delegate void CommandCompletedHandler( object sender, CommandCompletedArgs args);
}
