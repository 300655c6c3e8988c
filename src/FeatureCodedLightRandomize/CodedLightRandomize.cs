/*
 * Plugin entry point that ties the coded light randomize feature into the framework. It returns a
 * memory-bank script for the one recognised script id, a view model whose id and name come from
 * FeatureSet, and a data handler that wraps the given view model. InitializeViewModel is empty, so
 * device properties and the read node play no part.
 */
using System;
using DeviceLayerInterface;
using NetworkLayout;
using CommLayer;
using Utility.Types;
using FeatureCodedLightRandomize;
using FeatureGenerics.DataHandler;
using FeatureGenerics.Interfaces;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using Utility;

namespace FeatureCodedLightRandomize
{
    // ReSharper disable once UnusedMember.Global
    /// <summary>
    /// Reads or writes the state of coded light randomizing.
    /// </summary>
    public class FeatureCodedLightRandomize : IFeaturePlugin
    {
        public string FeatureId => FeatureSet.CodedLightRandomize.FeatureId;

        public FeatureScript GetScript(String scriptId, ICommunicationManager commManager, object specialParametersObject = null)
        {
            // Any script id other than "XX" falls through and returns null, so callers must handle
            // a missing script.
            switch (scriptId)
            {
                case "XX":
                    return new CodedLightRandomizeScript(commManager);
            }

            return null;
        }

        public FeatureViewModel GetViewModel(int featureVersion, string featureId = null, string readableName = null, object specialParametersObject = null)
        {
            // The featureId and readableName arguments are ignored and always replaced by
            // FeatureSet values; only featureVersion is passed on.
            return new CodedLightRandomizeViewModel(FeatureSet.CodedLightRandomize.FeatureId, FeatureSet.CodedLightRandomize.ShortName, featureVersion);
        }

        public void InitializeViewModel(IDeviceProperties properties, FeatureViewModel viewModel, NetworkNode readNode = null)
        {
        }

        public FeatureDataHandlerBase GetDataHandler(FeatureViewModel viewModel, IFeatures featureSet = null, PrivilegesData privilegesData = null)
        {
            return new CodedLightRandomizeDataHandler(viewModel);
        }
    }
}
