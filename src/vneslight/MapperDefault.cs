namespace vneslight
{
	public class MapperDefault
	{
		public NES nes;
		private int joypadKey;
		private short joypadStrobe;
		
		public virtual void init(NES nes)
		{
			this.nes = nes;
		}
		
		public virtual void loadROM(ROM rom)
		{
			if (!rom.isValid())
				return;
			loadPRGROM();
			loadCHRROM();
			
			nes.getCpu().requestIrq(2);
		}
		
		public virtual short load(int address)
		{
			// Each read of 0x4016 gives the next pad key, A to Right.
			if (address == 0x4016)
				return nes.joy1.getKeyState(joypadKey++ & 7);
			return nes.cpuMem[address];
		}
		
		public virtual void write(int address, short value)
		{
			// Writing 1 then 0 to 0x4016 starts the pad at A again; writes to ROM are ignored.
			if (address == 0x4016)
			{
				if (joypadStrobe == 1 && value == 0)
					joypadKey = 0;
				joypadStrobe = value;
			}
			else if (address < 0x8000)
				nes.cpuMem[address] = value;
		}
		
		public virtual void loadPRGROM()
		{
			load32kRomBank(0, 0x8000);
		}
		
		public virtual void loadCHRROM()
		{
			load8kVromBank(0, 0);
		}
		
		public void load32kRomBank(int bank, int address)
		{
			loadBank(nes.getRom().prgRom, 0x8000, bank, nes.cpuMem, address);
		}
		
		public void load8kVromBank(int bank, int address)
		{
			loadBank(nes.getRom().chrRom, 0x2000, bank, nes.ppuMem, address);
		}
		
		// Bank numbers wrap around the ROM, so a 16 KB program ROM fills 32 KB twice.
		private void loadBank(byte[] rom, int size, int bank, short[] mem, int address)
		{
			if (rom.Length == 0)
				return;
			for (int i = 0; i < size; i++)
				mem[address + i] = rom[(bank * size + i) % rom.Length];
		}
	}
}
