/*
 * Switches ROM banks from register writes: after the ROM is loaded into memory, each write to
 * 0x6000–0x7FFF picks a 32K program bank and an 8K pattern bank.
 */
namespace vneslight
{
	public class Mapper140:MapperDefault
	{
		public override void init(NES nes)
		{
			base.init(nes);
		}
		public override void loadROM(ROM rom)
		{
			if (!rom.isValid())
				return;
			loadPRGROM();
			loadCHRROM();
			
			nes.getCpu().requestIrq(2);
		}
		public override void write(int address, short value)
		{
			if (address < 0x8000)
				base.write(address, value);
			
			if (address >= 0x6000 && address < 0x8000)
			{
				// Example: value 0x31 selects program bank 3 and pattern bank 1.
				int pbank = ((value & 0xF0) >> 4) & 0x0F;
				int cbank = value & 0x0F;
				load32kRomBank(pbank, 0x8000);
				load8kVromBank(cbank, 0);
			}
		}
	}
}
