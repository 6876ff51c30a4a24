namespace Tiger
{
	/// <summary>
	/// Represents a method that will handle the command
	/// </summary>
	public delegate void CommandCompletedHandler( object sender, CommandCompletedArgs args);

	/// <summary>
	/// Result of an instrument command: negative is a failure, -1000 means no space.
	/// </summary>
	public class CommandCompletedArgs : System.EventArgs
	{
		public CommandCompletedArgs(int result)
		{
			ResultCode = result;
		}

		public int ResultCode { get; private set; }
	}
}
