// Stand-in for the phone: its key events and its LINQ to SQL mapping attributes.

namespace System.Windows.Input
{
	public class KeyEventArgs : EventArgs
	{
	}
}

namespace System.Data.Linq.Mapping
{
	public enum AutoSync
	{
		Default, Always, Never, OnInsert, OnUpdate
	}
	
	public class TableAttribute : Attribute
	{
	}
	
	public class ColumnAttribute : Attribute
	{
		public bool IsPrimaryKey, IsDbGenerated, CanBeNull;
		public string DbType;
		public AutoSync AutoSync;
	}
}
