// Stand-in for the configurator's libraries: only the members that the plug-in calls.
using System;
using System.Collections.Generic;
using CommLayer;
using DeviceLayerInterface;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility.Annotations;
using Utility.DataModel;
using Utility.Types;

namespace Utility
{
    public static class FeatureSet
    {
        public static readonly FeatureNames CodedLightRandomize = new FeatureNames("CodedLightRandomize", "Coded Light Randomize", "Enabled");
    }
}

namespace Utility.Annotations
{
    public record FeatureNames(string FeatureId, string ShortName, string Enabled);
}

namespace Utility.Types
{
    public interface IFeatures
    {
    }

    public class PrivilegesData
    {
    }
}

namespace Utility.DataModel
{
    public enum ReadWriteStatus
    {
        Default
    }
}

namespace NetworkLayout
{
    public class NetworkNode
    {
    }
}

namespace DeviceLayerInterface
{
    public interface IDeviceProperties
    {
    }
}

namespace CommLayer
{
    public interface ICommunicationManager
    {
        void UnlockMemoryBank(ushort bank, NetworkNode node);
        void WriteMemoryBank(ushort bank, int address, byte[] data, NetworkNode node);
        void LockMemoryBank(ushort bank, NetworkNode node);
    }
}

namespace FeatureGenerics.Interfaces
{
    public interface IFeaturePlugin
    {
        string FeatureId { get; }
        FeatureScript GetScript(string scriptId, ICommunicationManager commManager, object specialParametersObject = null);
        FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null);
        void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null);
        FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null);
    }
}

namespace FeatureGenerics.Scripts
{
    public abstract class FeatureScript
    {
        private readonly ICommunicationManager _commManager;
        private readonly Queue<Action> _queue = new Queue<Action>();

        protected FeatureScript(ICommunicationManager commManager, object specialParametersObject)
        {
            _commManager = commManager;
        }

        public abstract List<ushort> UsedMemoryBanks();

        protected void QueueAction(Action action, string name, ReadWriteStatus status, NetworkNode node)
        {
            _queue.Enqueue(action);
        }

        public void RunQueuedActions()
        {
            while (_queue.Count > 0)
                _queue.Dequeue()();
        }

        protected void UnlockMemoryBank(ushort bank, NetworkNode node) => _commManager.UnlockMemoryBank(bank, node);

        protected void WriteMemoryBank(ushort bank, int address, byte[] data, NetworkNode node) => _commManager.WriteMemoryBank(bank, address, data, node);

        protected void LockMemoryBank(ushort bank, NetworkNode node) => _commManager.LockMemoryBank(bank, node);
    }
}

namespace FeatureGenerics.ViewModel
{
    public abstract class FeatureViewModel
    {
        protected bool _enabled;
        private event Action _enabledChanged;

        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            FeatureId = featureId;
            ReadableName = readableName;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        public event EventHandler ViewModelChanged;

        public string FeatureId { get; }
        public string ReadableName { get; }
        public int FeatureVersion { get; }
        public int? FeatureIdExtension { get; }

        public bool FeatureEnabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                _enabledChanged?.Invoke();
            }
        }

        public abstract object Clone();

        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        public abstract void InitializeParameterDictionary();

        public virtual void Copy(FeatureViewModel model)
        {
            FeatureEnabled = model.FeatureEnabled;
        }

        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            return FeatureId == other.FeatureId && (!compareEnable || FeatureEnabled == other.FeatureEnabled);
        }

        protected void InvokeViewModelChanged()
        {
            ViewModelChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void SubscribeEvents()
        {
            _enabledChanged += InvokeViewModelChanged;
        }

        protected void UnsubscribeEvents()
        {
            _enabledChanged -= InvokeViewModelChanged;
        }
    }
}

namespace FeatureGenerics.DataHandler
{
    public abstract class FeatureDataHandlerBase
    {
        protected FeatureDataHandlerBase(FeatureViewModel model, FeatureNames feature)
        {
            Model = model;
        }

        public FeatureViewModel Model { get; }
        public FeatureScript Script { get; set; }
        public NetworkNode WriteNode { get; set; }

        public abstract void WriteEnabled();

        public abstract void HandleFeatureDataReceived(string featureName);

        protected void ExecuteReadWriteFunction(Action function, string name)
        {
            function();
        }
    }
}
