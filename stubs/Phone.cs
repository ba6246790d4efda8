// Stand-in for the phone: its key events, its LINQ to SQL mapping attributes, and the host that imports a ROM and plays it.
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using vneslightmangopublic1.Gui;
using vneslightwp7;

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

// Usage: game.nes [held keys] [touch]; plays one frame and prints what the pad reads.
public static class Phone
{
	static void Main(string[] args)
	{
		var entry = new NesEntry { FileName = Path.GetFileName(args[0]), Type = NesEntry.IsolatedStoreFile };
		using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
		{
			store.CreateDirectory(NesEntry.IsolatedFilePath);
			using (var s = store.OpenFile(entry.FullPath, FileMode.Create))
				s.Write(File.ReadAllBytes(args[0]));
		}
		Keyboard.State = new KeyboardState(args[1..].Where(a => a != "touch").Select(Enum.Parse<Keys>).ToArray());
		if (args.Contains("touch"))
			TouchPanel.State = new TouchCollection(new[] { new TouchLocation(TouchLocationState.Pressed) });
		
		var game = new NesGame(entry);
		if (!game.nes.getRom().isValid())
		{
			Console.WriteLine(entry.ShortName + ": not a NES ROM");
			return;
		}
		game.Update();
		Console.WriteLine(entry.ShortName + ": mapper " + game.nes.getRom().getMapperType());
		var mapper = game.nes.getMemoryMapper();
		mapper.write(0x4016, 1);
		mapper.write(0x4016, 0);
		foreach (string key in new[] { "A", "B", "Select", "Start", "Up", "Down", "Left", "Right" })
			Console.WriteLine(key + (mapper.load(0x4016) == 0x41 ? " pressed" : " released"));
		game.Exit();
	}
}
