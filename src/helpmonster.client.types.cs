/// <summary>
/// Four pass-over sizes, ordered None, Small, Medium, Large.
/// </summary>
public enum PassOverType {
	None,
	Small,
	Medium,
	Large
}
