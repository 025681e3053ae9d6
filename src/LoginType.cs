namespace CommonUtil
{
	/// <summary>
	/// First entry of the uLink login data: what the client asks the server to do with the name and
	/// password that follow. The spelling is the one both ends share.
	/// </summary>
	public enum LoginType
	{
		Login_DerectlyFix = 0,	// log on to an existing account
		Login_ReqisterFix = 1	// create a new account
	}
}
