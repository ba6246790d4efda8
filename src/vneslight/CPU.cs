/*
 * Keeps only the latest interrupt request, so a later request overwrites the earlier type.
 */
namespace vneslight
{
	public class CPU
	{
		public bool irqRequested;
		public int irqType;
		
		public void requestIrq(int type)
		{
			irqRequested = true;
			irqType = type;
		}
	}
}
