// Stand-in for a device: memory banks that take a write only while unlocked, and whose bytes can be read back.
using System.Collections.Generic;
using CommLayer;
using NetworkLayout;

namespace CommLayerInterface
{
    public class MemoryBankDevice : ICommunicationManager
    {
        private readonly Dictionary<ushort, byte[]> _banks = new Dictionary<ushort, byte[]>();
        private readonly HashSet<ushort> _unlocked = new HashSet<ushort>();

        public void UnlockMemoryBank(ushort bank, NetworkNode node) => _unlocked.Add(bank);

        public void LockMemoryBank(ushort bank, NetworkNode node) => _unlocked.Remove(bank);

        public void WriteMemoryBank(ushort bank, int address, byte[] data, NetworkNode node)
        {
            if (_unlocked.Contains(bank))
                data.CopyTo(ReadMemoryBank(bank), address);
        }

        public byte[] ReadMemoryBank(ushort bank)
        {
            _banks.TryAdd(bank, new byte[16]);
            return _banks[bank];
        }
    }
}
