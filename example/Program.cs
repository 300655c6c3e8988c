// Does the configurator's part: loads the plug-in by reflection and writes randomizing on or off to a device stand-in.
using System;
using System.Linq;
using System.Reflection;
using CommLayerInterface;
using FeatureGenerics.Interfaces;
using NetworkLayout;

// Takes the first type in the assembly that implements IFeaturePlugin; First throws if there is
// none.
var pluginType = Assembly.Load("FeatureCodedLightRandomize").GetTypes().First(t => typeof(IFeaturePlugin).IsAssignableFrom(t));
var plugin = (IFeaturePlugin)Activator.CreateInstance(pluginType);
var device = new MemoryBankDevice();
// The second argument picks the script id and defaults to "XX". The first argument is the on/off
// switch, so at least one argument must be given.
var scriptId = args.Length > 1 ? args[1] : "XX";
var script = plugin.GetScript(scriptId, device);
// A null script means the plug-in serves no script for this id, and the program stops before it
// touches the device.
if (script == null)
{
    Console.WriteLine($"No script for {scriptId}");
    return;
}

var viewModel = plugin.GetViewModel(1);
var dataHandler = plugin.GetDataHandler(viewModel);
// The handler writes through Script and WriteNode, so both are set before WriteEnabled.
dataHandler.Script = script;
dataHandler.WriteNode = new NetworkNode();
viewModel.FeatureEnabled = args[0] == "on";
dataHandler.WriteEnabled();
// The device's banks are read only after this call, which runs whatever the script has queued.
script.RunQueuedActions();

Console.WriteLine(viewModel.ReadableName);
foreach (var bank in script.UsedMemoryBanks())
    Console.WriteLine($"Bank 0x{bank:X4}, from 0x00: {BitConverter.ToString(device.ReadMemoryBank(bank))}");
