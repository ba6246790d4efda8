/*
 * Tests the core against ROM files written into isolated storage: bank switching for mapper 140,
 * mirroring and ignored ROM writes for the default mapper, rejection of a file without the header
 * mark, and save states keeping only the last save. NesGameTests reuses Store and Mapper140Rom.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using vneslight;
using vneslightmangopublic1.Gui;
using Xunit;

public class CoreTests
{
	// Stores a file where the phone's game list keeps ROMs, and deletes its save.
	public static NesEntry Store(string fileName, byte[] content)
	{
		var entry = new NesEntry { FileName = fileName };
		using (var store = IsolatedStorageFile.GetUserStoreForApplication())
		{
			store.CreateDirectory(NesEntry.IsolatedFilePath);
			using (var s = store.OpenFile(entry.FullPath, FileMode.Create))
				s.Write(content);
			// NesGame loads an existing save on start, so a save left from an earlier run would
			// change what the tests see.
			if (store.FileExists(entry.FullSaveFilePath))
				store.DeleteFile(entry.FullSaveFilePath);
		}
		return entry;
	}
	
	// Mapper 140 with four 32 KB program banks and eight 8 KB graphics banks, each byte its bank number.
	public static byte[] Mapper140Rom()
	{
		var rom = new byte[16 + 4 * 0x8000 + 8 * 0x2000];
		// Bytes 4 and 5 give eight 16 KB program units, which are four 32 KB banks, and eight 8 KB
		// graphics banks. Bytes 6 and 7 give mapper 140.
		new byte[] { (byte)'N', (byte)'E', (byte)'S', 0x1A, 8, 8, 0xC0, 0x80 }.CopyTo(rom, 0);
		for (int i = 0; i < rom.Length - 16; i++)
			rom[16 + i] = (byte)(i < 4 * 0x8000 ? i / 0x8000 : (i - 4 * 0x8000) / 0x2000);
		return rom;
	}
	
	[Fact]
	public void Mapper140SwitchesBanks()
	{
		var nes = new NES();
		// Filling memory with -1 means the checks for 0 below prove that bank 0 was copied in.
		Array.Fill(nes.cpuMem, (short)-1);
		Array.Fill(nes.ppuMem, (short)-1);
		Assert.True(nes.loadRom(Store("mapper140.nes", Mapper140Rom()).FullPath));
		Assert.All(nes.cpuMem[0x8000..], v => Assert.Equal(0, v));
		Assert.All(nes.ppuMem[..0x2000], v => Assert.Equal(0, v));
		// The 2 comes from the interrupt that MapperDefault.loadROM requests.
		Assert.Equal(2, nes.getCpu().irqType);
		
		// The test expects 0x35 to select program bank 3 and graphics bank 5 and to remain stored
		// at 0x6000.
		nes.getMemoryMapper().write(0x6000, 0x35);
		Assert.All(nes.cpuMem[0x8000..], v => Assert.Equal(3, v));
		Assert.All(nes.ppuMem[..0x2000], v => Assert.Equal(5, v));
		Assert.Equal(0x35, nes.cpuMem[0x6000]);
	}
	
	[Fact]
	public void Mapper0MirrorsSmallRomAndIgnoresRomWrites()
	{
		// One 16 KB program bank and no graphics banks.
		var rom = new byte[16 + 0x4000];
		new byte[] { (byte)'N', (byte)'E', (byte)'S', 0x1A, 1 }.CopyTo(rom, 0);
		rom[16] = 7;
		var nes = new NES();
		Assert.True(nes.loadRom(Store("mapper0.nes", rom).FullPath));
		Assert.IsType<MapperDefault>(nes.getMemoryMapper());
		// loadBank wraps the bank, so 0xC000 reads ROM offset 0x4000 % 0x4000 = 0, which holds the
		// 7.
		Assert.Equal(7, nes.cpuMem[0xC000]);
		// The write is at or above 0x8000, so MapperDefault.write drops it.
		nes.getMemoryMapper().write(0x8000, 9);
		Assert.Equal(7, nes.cpuMem[0x8000]);
	}
	
	[Fact]
	public void FileWithoutMarkIsNotLoaded()
	{
		var rom = Mapper140Rom();
		// Clearing the 0x1A byte breaks the header mark.
		rom[3] = 0;
		var nes = new NES();
		Assert.False(nes.loadRom(Store("nomark.nes", rom).FullPath));
		Assert.Null(nes.getMemoryMapper());
		Assert.False(nes.getCpu().irqRequested);
	}
	
	[Fact]
	public void LoadReadsBackOnlyTheLastSave()
	{
		var entry = Store("state.nes", new byte[0]);
		var saves = new SaveStateHandler();
		// Store deleted any save, so nothing is there to load.
		Assert.Null(saves.Load(entry));
		saves.Save(entry, new short[] { 1, 2, 3 });
		saves.Save(entry, new short[] { -2, 0x1234 });
		var state = saves.Load(entry);
		Assert.Equal(-2, state.readShort());
		Assert.Equal(0x1234, state.readShort());
		// Only the second save's two values are present, which shows that the save replaced the
		// first one rather than appending to it.
		Assert.Throws<ArgumentOutOfRangeException>(() => state.readShort());
	}
}
