/*
 * Sealed view model that subscribes to its events when built and, during Copy, detaches them,
 * copies, raises a change notification, then reattaches.
 */
using FeatureGenerics.ViewModel;

namespace FeatureCodedLightRandomize
{
    /// <summary>
    /// View Model for the coded light randomizing.
    /// </summary>
    public sealed class CodedLightRandomizeViewModel : CodedLightRandomizeViewModelData
    {
        public CodedLightRandomizeViewModel(string featureId, string readableName, int featureVersion = 1, int? featureIdExtension = null)
            : base(featureId, readableName, featureVersion, featureIdExtension)
        {
            SubscribeEvents();
        }

        public override void Copy(FeatureViewModel model)
        {
            UnsubscribeEvents();

            // This base Copy already raises ViewModelChanged, so one Copy raises it twice, both
            // while unsubscribed.
            base.Copy(model);

            InvokeViewModelChanged();

            SubscribeEvents();
        }
    }
}
