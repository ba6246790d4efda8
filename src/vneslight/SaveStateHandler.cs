/*
 * Stores and reads save states in the application's isolated storage, with one file per game under
 * the sav folder. Save writes each short as a 16-bit value. Load reads the 16-bit values back into
 * a big-endian buffer and rewinds it, and returns null when the game has no save file.
 */
using System.IO;
using System.IO.IsolatedStorage;
using vneslightmangopublic1.Gui;

namespace vneslight
{
	public class SaveStateHandler 
	{
		public void Save(NesEntry game, short[] saveState)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				CheckForSaveDirectory(store);
				// FileMode.Create replaces any earlier save for the same game.
				using (var s = store.OpenFile(game.FullSaveFilePath, FileMode.Create))
				{
					using (var b = new BinaryWriter(s))
					{
						foreach(short value in saveState)
							b.Write(value);
					}
				}
			}
		}
		
		void CheckForSaveDirectory(IsolatedStorageFile storage)
		{
			if (!storage.DirectoryExists(NesEntry.IsolatedSaveFilePath))
				storage.CreateDirectory(NesEntry.IsolatedSaveFilePath);
		}
	
		public ByteBuffer Load(NesEntry game)
		{
			ByteBuffer byteBuffer = new ByteBuffer(1, ByteBuffer.BO_BIG_ENDIAN);	
			
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{		
				if (!store.FileExists(game.FullSaveFilePath))
					return null;
				
				using (var s = store.OpenFile(game.FullSaveFilePath, FileMode.Open))
				{
					using (var b = new BinaryReader(s))
					{
						while(b.BaseStream.Position < b.BaseStream.Length)
							byteBuffer.putShort(b.ReadInt16());
					}
				}
			}
			
			// Rewinds the buffer so the caller reads from the first stored value.
			byteBuffer.goTo(0);
			return byteBuffer;
		}
	}
}
