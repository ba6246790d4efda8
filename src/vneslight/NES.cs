/*
 * Holds the CPU and graphics memory and connects a ROM to its mapper. loadRom reads the file and,
 * only for a valid ROM, creates the mapper, gives it this NES and has it copy banks into memory.
 * stateSave and stateLoad both handle CPU memory first and graphics memory second.
 */
namespace vneslight
{
	public class NES
	{
		public short[] cpuMem = new short[0x10000];
		public short[] ppuMem = new short[0x4000];
		public InputHandler joy1;
		
		private CPU cpu = new CPU();
		private ROM rom;
		private MapperDefault memMapper;
		
		public CPU getCpu()
		{
			return cpu;
		}
		
		public ROM getRom()
		{
			return rom;
		}
		
		public MapperDefault getMemoryMapper()
		{
			return memMapper;
		}
		
		public bool loadRom(string fileName)
		{
			rom = new ROM();
			rom.load(fileName);
			// An invalid file returns before any mapper is made, so a new NES keeps a null mapper
			// and no interrupt request.
			if (!rom.isValid())
				return false;
			memMapper = rom.createMapper();
			// init must run before loadROM, because loading the banks reads the ROM and memory
			// through this NES.
			memMapper.init(this);
			memMapper.loadROM(rom);
			return true;
		}
		
		public short[] stateSave()
		{
			short[] state = new short[cpuMem.Length + ppuMem.Length];
			cpuMem.CopyTo(state, 0);
			ppuMem.CopyTo(state, cpuMem.Length);
			return state;
		}
		
		/// <summary>
		/// This reads 0x10000 + 0x4000 = 81920 values from the buffer's cursor. A shorter buffer
		/// throws partway through and leaves memory partly overwritten.
		/// </summary>
		public void stateLoad(ByteBuffer buf)
		{
			for (int i = 0; i < cpuMem.Length; i++)
				cpuMem[i] = buf.readShort();
			for (int i = 0; i < ppuMem.Length; i++)
				ppuMem[i] = buf.readShort();
		}
	}
}
