/*
 * Builds the list of software versions a recovery can use for the selected product and tells
 * listeners through RecoveryInfoChanged. Activate subscribes to connection and product-type
 * changes and refreshes the list. Each refresh reads the auto-update preference, and only when it
 * is on and the product type is forced does it find a supported connection and phone model and
 * start an asynchronous read. The read's callback fills SoftwareVersions, builds UpdatePhone and
 * raises the event again, so a successful full update raises it twice. PrepareAndSendReport turns
 * a recovery result into an action report.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.OmsiRecovery.EventArgs;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductSelection;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Omsi.Data;
using Nokia.Omsi.Module.v20;
using Nokia.CareSuite.Preferences;

using P = Nokia.CareSuite.PlugIns.OmsiRecovery.Properties;

namespace Nokia.CareSuite.PlugIns.OmsiRecovery
{
	[DefaultPreferencesAttribute("Nokia.CareSuite.PlugIns.OmsiRecovery.Properties.Resources", "OmsiRecoveryPreferences")]
	internal sealed class OmsiRecoveryModel : IOmsiRecoveryModel, IActivatable
	{
		private readonly ISelectedConnection selectedConnection;
		private readonly IActionReporting reportSender;
		private readonly IOmsiLoader omsiLoader;
		private readonly ISelectedProduct selectedProduct;
        private readonly IOmsi omsi;
        private readonly IPreferences preferences;

        /// <summary>
        /// These are shared between UpdateRecoveryInfo and the read's completion callback.
        /// </summary>
        private Connection connection;
        private RecoveryUpdateInformation recoveryInfoReader;
        private UpdateInformation updateInformation;

		public event EventHandler<RecoveryInfoChangedEventArgs> RecoveryInfoChanged;

		public OmsiRecoveryModel(ISelectedConnection selectedConnection, IOmsi omsi, IActionReporting reportSender, IOmsiLoader omsiLoader, ISelectedProduct selectedProduct, IPreferences preferences)
        {
            this.selectedConnection = selectedConnection;
            this.omsi = omsi;
			this.reportSender = reportSender;
            this.omsiLoader = omsiLoader;
			this.selectedProduct = selectedProduct;
			this.preferences=preferences;

            // Created once and afterwards only cleared and refilled, so a handler that kept it
            // from an event sees later changes.
            SoftwareVersions = new Collection<SoftwareVersionItem>();
        }

		public Collection<SoftwareVersionItem> SoftwareVersions
		{
			get;
			private set;
		}

		public UpdatePhone UpdatePhone
		{
			get;
			private set;
		}

		public string ModelName
		{
			get;
			private set;
		}

		public bool AutoUpdateList 
		{
			get
			{
				// Any exception while reading the preference counts as off.
				try
				{
					return preferences.GetPreferenceAccessor(typeof(OmsiRecoveryModel)).Read<bool>("AutoUpdatePackagesList");
				}
				catch (Exception)
				{
					return false;
				}
			}
			set
			{
				preferences.GetPreferenceAccessor(typeof(OmsiRecoveryModel)).Write<bool>("AutoUpdatePackagesList",value);
			}
		}

		public bool UpdateList(bool fullUpdate)
		{
			// Returns true only when a read was started, not when it finished. The event in
			// finally is raised on every call, including calls that do nothing and failures; its
			// flag is true when no connection is selected.
			bool updated = false;
			try
			{
				// Nothing is read unless the product type is forced and a full update was
				// requested. Otherwise the current list is reported unchanged.
				if (this.selectedProduct.IsProductTypeForced)
				{
					if (fullUpdate)
					{
						this.UpdateRecoveryInfo();
						updated = true;
					}
				}				
			}
			catch (Exception ex)
			{
				// Errors are traced, not rethrown. A failed lookup of the connection or phone
				// model empties the list before the event reports it.
				Tracer<OmsiRecoveryModel>.WriteError(ex);
				SoftwareVersions.Clear();
			}
			finally
			{
				OnRecoveryInfoChanged(new RecoveryInfoChangedEventArgs(SoftwareVersions,this.selectedConnection.Connection == null));
			}

			return updated;
		}

		public void PrepareAndSendReport(Exception operationCompletedException)
		{			
			// A null exception means success; anything else produces a failure report that carries
			// the exception.
			ActionStatus actionStatus = operationCompletedException == null ? ActionStatus.Success : ActionStatus.Failure;
			string message = operationCompletedException == null
								 ? P.Resources.Report_Text_RecoveryCompleted
								 : P.Resources.Report_Text_RecoveryFailed;
			var actionReport = new ActionReport(P.Resources.Report_Feature_OmsiRecovery,
				P.Resources.Report_Action_Recovery,
												actionStatus, operationCompletedException, message);

			this.reportSender.Send(actionReport);
		}

    	public void Activate()
    	{
			// Cleared first, so a refresh that reads nothing reports an empty list.
			this.SoftwareVersions.Clear();
			this.selectedConnection.ConnectionChanged += HandleConnectionChanged;
			this.selectedProduct.ProductTypeChanged += HandleSelectedProductSelectedProductTypeChanged;

			this.UpdateList(this.AutoUpdateList);
    	}

		public void Deactivate()
    	{
			// Removes the handlers added in Activate. A read that has already started still
			// completes and raises RecoveryInfoChanged.
			this.selectedProduct.ProductTypeChanged -= HandleSelectedProductSelectedProductTypeChanged;
			this.selectedConnection.ConnectionChanged -= HandleConnectionChanged;
    	}

    	private void HandleSelectedProductSelectedProductTypeChanged(object sender, SelectedProductEventArgs e)
		{
			// A product change drops the old list first, while a connection change keeps it until
			// a read replaces it.
			this.SoftwareVersions.Clear();
			this.UpdateList(AutoUpdateList);
		}

    	private void HandleConnectionChanged(object sender, SelectedConnectionEventArgs e)
		{
			this.UpdateList(this.AutoUpdateList);
		}

		private void UpdateRecoveryInfo()
		{
			// The connection and the model name must be found before the read starts. Either
			// lookup throws InvalidOperationException, which UpdateList catches.
			connection = GetConnectionForRecovery();
			recoveryInfoReader = new RecoveryUpdateInformation(omsi.GetModule(), connection);
			ModelName = GetPhoneModelInformationForRecovery().ModelName;
			// The read completes asynchronously; the callback fills SoftwareVersions and raises
			// RecoveryInfoChanged a second time. The reader is the async state, so each read is
			// ended on its own reader even when a later update has replaced the field.
			recoveryInfoReader.BeginRead(ModelName, HandleRecoveryInfoReadingCompleted, recoveryInfoReader);
		}

		private void HandleRecoveryInfoReadingCompleted(IAsyncResult asyncResult)
		{
			// Reads that overlap end one at a time, so one's finally does not drop the state
			// that another is still using.
			lock (SoftwareVersions)
			try
			{
				// updateInformation has to be set before SetSoftwareVersionsForRecovery reads it;
				// finally clears it again.
				updateInformation = ((RecoveryUpdateInformation)asyncResult.AsyncState).EndRead(asyncResult);
				UpdatePhone = new UpdatePhone(omsi.GetModule(), connection, new PhoneIdentifier(string.Empty, string.Empty, string.Empty));
				SetSoftwareVersionsForRecovery();
			}
			catch (Exception ex)
			{
				Tracer<OmsiRecoveryModel>.WriteError(ex);
				// As in UpdateList, a failed read leaves no stale packages listed.
				SoftwareVersions.Clear();
			}
			finally
			{
				updateInformation = null;
				recoveryInfoReader = null;
				OnRecoveryInfoChanged(new RecoveryInfoChangedEventArgs(SoftwareVersions, this.selectedConnection.Connection == null));
			}
		}

		private Connection GetConnectionForRecovery()
		{
			// The support module's list of connection ids decides which connections qualify.
			var idList = this.omsiLoader.LoadSupportModule(this.selectedProduct.ProductType);

			var allConnections = omsi.GetModule().GetAllConnections();
			foreach (var connection in allConnections)
			{
				// With no selected connection, the first supported one in the module's order is
				// used; otherwise only the selected connection's id matches.
				if( idList.Contains( connection.Id ) )
					if (this.selectedConnection.Connection == null || this.selectedConnection.Connection.ConnectionId == connection.Id)
						return connection;
			}
			throw new InvalidOperationException("Product Type not valid - could not get supported connection.");
		}

		private PhoneModelInformation GetPhoneModelInformationForRecovery()
		{
			var allPhoneModels = omsi.GetModule().GetAllPhoneModels();
			foreach (var phoneModelInformation in allPhoneModels)
			{
				// This is a substring match, and the first model whose name contains the product
				// type wins. For example, type "ABC" matches a model named "ABC-2" if that model
				// comes first.
				if (phoneModelInformation.ModelName.Contains(selectedProduct.ProductType))
					return phoneModelInformation;
			}

			throw new InvalidOperationException("Product Type not valid - could not get support information.");
		}

		private void SetSoftwareVersionsForRecovery()
		{
			// Replaces the whole list with one item per firmware version, in the order the read
			// returned them.
			SoftwareVersions.Clear();
			foreach (var firmwareVersion in updateInformation.FirmwareVersions)
			{                
				SoftwareVersions.Add(CreateSoftwareVersionItem(firmwareVersion));
			}
		}


		private SoftwareVersionItem CreateSoftwareVersionItem(FirmwareVersion version)
		{
			// Product configuration, description and version become the item's ProductCode,
			// VariantName and Version, which the grid shows; the FirmwareVersion itself is kept as
			// the item's Value.
			return new SoftwareVersionItem(version.ProductConfiguration, version.Description, version.Version, version);
		}

		private void OnRecoveryInfoChanged(RecoveryInfoChangedEventArgs e)
		{
			// The null check makes raising the event do nothing when no one is subscribed.
			if (RecoveryInfoChanged != null)
			{
				RecoveryInfoChanged(this, e);
			}
		}
	}
}
