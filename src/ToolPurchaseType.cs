/// <summary>
/// How a tool is had. 0 is no type: Tool.Init reads a stored 0 as nothing saved yet.
/// </summary>
public enum ToolPurchaseType {
	Free = 1,
	Paid = 2
}
