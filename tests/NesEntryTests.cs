/*
 * Checks that NesEntry derives ShortName by dropping only the last extension and puts the save
 * under sav. It also checks that setting FileName raises one PropertyChanged, naming FileName.
 */
using System.Collections.Generic;
using System.IO;
using vneslightmangopublic1.Gui;
using Xunit;

public class NesEntryTests
{
	[Fact]
	public void FileNameChangeIsTold()
	{
		var entry = new NesEntry { FileName = "Mario.Bros.nes" };
		Assert.Equal("Mario.Bros", entry.ShortName);
		Assert.Equal(Path.Combine("sav", "Mario.Bros.nes"), entry.FullSaveFilePath);
		var told = new List<string>();
		entry.PropertyChanged += (sender, e) => told.Add(e.PropertyName);
		entry.FileName = "Zelda";
		Assert.Equal(new[] { "FileName" }, told);
		// A name without an extension is kept whole.
		Assert.Equal("Zelda", entry.ShortName);
	}
}
