namespace ZalroVia.GaugeExplorer
{
	/// <summary>
	/// A file or folder found by a scan, as the lists show it.
	/// </summary>
	public interface IFsFileObject
	{
		string Name { get; }
		string Path { get; }
		string Summary { get; }
	}
}
