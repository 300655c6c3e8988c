/*
 * Writes the randomize flag to the device as a single byte at a fixed address in one memory bank:
 * 1 when enabled, 0 when disabled.
 */
using System;
using System.Collections.Generic;
using NetworkLayout;
using CommLayer;
using FeatureCodedLightRandomize;
using Utility.Types;

internal class CodedLightRandomizeScript : CodedLightRandomizeScriptBase
{
    //
    // Constants
    //
    private const UInt16 MB_CODEDLIGHTRANDOMIZE = 0x6417;
    private const byte RANDOM_DATA_ADDRESS = 0x08;

    //
    // Methods
    //
    public CodedLightRandomizeScript(ICommunicationManager commManager)
        : base(commManager)
    {
    }

    /// <summary>
    /// Reports the single bank this script touches, the same one written below.
    /// </summary>
    public override List<ushort> UsedMemoryBanks()
    {
        return new List<ushort> { MB_CODEDLIGHTRANDOMIZE };
    }

    protected override void InternalWriteData(bool enabled, NetworkNode node)
    {
        var RandomizingEnable = enabled ?  (byte)0x01 : (byte)0x00;

        // The bank is unlocked just before the one-byte write and locked again right after it.
        UnlockMemoryBank(MB_CODEDLIGHTRANDOMIZE, node);
        WriteMemoryBank(MB_CODEDLIGHTRANDOMIZE, RANDOM_DATA_ADDRESS, new byte[] { RandomizingEnable }, node);
        LockMemoryBank(MB_CODEDLIGHTRANDOMIZE, node);
    }
}
