/*
 * Data part of the view model: it starts enabled, clones through a private copy constructor, and
 * compares only against models of this same type, handing the enable and configuration flags to
 * EqualsWithParams.
 */
using FeatureGenerics.ViewModel;
using Utility.Annotations;
using Utility.Types;

namespace FeatureCodedLightRandomize
{
    public class CodedLightRandomizeViewModelData : FeatureViewModel
    {
        //
        // Methods
        //
        public CodedLightRandomizeViewModelData(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            // A new model defaults to enabled.
            _enabled = true;
        }

        private CodedLightRandomizeViewModelData(CodedLightRandomizeViewModelData model)
            : base(model.FeatureId, model.ReadableName, model.FeatureVersion, model.FeatureIdExtension)
        {
            // Calls FeatureViewModel.Copy directly, skipping this class's override, so building a
            // clone raises no ViewModelChanged.
            base.Copy(model);
        }

        public override object Clone()
        {
            return new CodedLightRandomizeViewModelData(this);
        }

        public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            var otherModel = other as CodedLightRandomizeViewModelData;

            // A null or differently typed model is never equal.
            if (otherModel == null)
                return false;

            return EqualsWithParams(otherModel, compareEnable, compareConfiguration);
        }

        public override void Copy(FeatureViewModel model)
        {
            base.Copy(model);

            InvokeViewModelChanged();
        }

        public override void InitializeParameterDictionary()
        {
            // This feature registers no entries in the parameter dictionary.
            return;
        }
    }
}
