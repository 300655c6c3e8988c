using CommLayerInterface;
using FeatureGenerics.Interfaces;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using Xunit;

public class PluginTests
{
    private readonly IFeaturePlugin _plugin = new FeatureCodedLightRandomize.FeatureCodedLightRandomize();

    [Fact]
    public void MakesViewModelWithRandomizingOn()
    {
        var viewModel = _plugin.GetViewModel(3);

        Assert.Equal(FeatureSet.CodedLightRandomize.FeatureId, _plugin.FeatureId);
        Assert.Equal(FeatureSet.CodedLightRandomize.ShortName, viewModel.ReadableName);
        Assert.Equal(3, viewModel.FeatureVersion);
        // A new view model starts with randomizing enabled.
        Assert.True(viewModel.FeatureEnabled);
    }

    [Fact]
    public void WritesEnabledStateToMemoryBankAndLocksIt()
    {
        var device = new MemoryBankDevice();
        var script = _plugin.GetScript("XX", device);
        var viewModel = _plugin.GetViewModel(1);
        var dataHandler = _plugin.GetDataHandler(viewModel);
        dataHandler.Script = script;
        dataHandler.WriteNode = new NetworkNode();

        dataHandler.WriteEnabled();
        script.RunQueuedActions();
        // With the default enabled state, byte 0x08 becomes 0x01. After disabling, the same byte
        // becomes 0x00.
        Assert.Equal(0x01, device.ReadMemoryBank(0x6417)[0x08]);

        viewModel.FeatureEnabled = false;
        dataHandler.WriteEnabled();
        script.RunQueuedActions();
        Assert.Equal(0x00, device.ReadMemoryBank(0x6417)[0x08]);

        device.WriteMemoryBank(0x6417, 0x08, new byte[] { 0x07 }, dataHandler.WriteNode);
        Assert.Equal(0x00, device.ReadMemoryBank(0x6417)[0x08]);
    }

    [Fact]
    public void ScriptUsesItsBankAndOnlyItsId()
    {
        var device = new MemoryBankDevice();

        // Only "XX" gets a script, and that script uses the single bank 0x6417.
        Assert.Equal(new ushort[] { 0x6417 }, _plugin.GetScript("XX", device).UsedMemoryBanks());
        Assert.Null(_plugin.GetScript("YY", device));
    }

    [Fact]
    public void CopyRaisesViewModelChangedAndCloneKeepsState()
    {
        var viewModel = _plugin.GetViewModel(1);
        var other = _plugin.GetViewModel(1);
        var changes = 0;
        viewModel.ViewModelChanged += (sender, e) => changes++;

        other.FeatureEnabled = false;
        viewModel.Copy(other);
        Assert.False(viewModel.FeatureEnabled);
        // Copy must raise ViewModelChanged twice here. A later plain set of FeatureEnabled adds
        // one more, making 3.
        Assert.Equal(2, changes);

        viewModel.FeatureEnabled = true;
        Assert.Equal(3, changes);

        var clone = (FeatureViewModel)other.Clone();
        Assert.NotSame(other, clone);
        // Clone gives a separate object that still compares equal, including the enabled flag.
        Assert.True(other.EqualsViewModelFromDevice(clone, true, true));
    }

    [Fact]
    public void EqualsViewModelFromDeviceComparesEnabledOnlyWhenAskedAndNeverOtherTypes()
    {
        var viewModel = _plugin.GetViewModel(1);
        var other = _plugin.GetViewModel(1);
        other.FeatureEnabled = false;

        Assert.False(viewModel.EqualsViewModelFromDevice(other, true, true));
        Assert.True(viewModel.EqualsViewModelFromDevice(other, false, true));
        // A view model of another subclass never compares equal, even though it has the same
        // FeatureId and the enabled flag is not compared.
        Assert.False(viewModel.EqualsViewModelFromDevice(new OtherViewModel(), false, true));
    }

    /// <summary>
    /// This is the smallest subclass that shares the plug-in's FeatureId, so the last assertion can
    /// only fail on type.
    /// </summary>
    private class OtherViewModel : FeatureViewModel
    {
        public OtherViewModel()
            : base(FeatureSet.CodedLightRandomize.FeatureId, "Other", 1, null)
        {
        }

        public override object Clone() => null;

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration) => false;

        public override void InitializeParameterDictionary()
        {
        }
    }
}
