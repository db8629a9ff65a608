/*
 * Runs product license activation for a WinForms host. A flow counts as successful once the
 * SortDeployment() list of LicenseManager holds an entry of type LicenseType.Product. AddMenu is
 * the public entry: it runs InsertNode through SearchConnection and, in interactive mode, raises
 * keywordsMap afterwards. Key activation goes through SortDeployment into GenerateStream. That
 * method parses each key, records it in LicenseManager.LicenseInfo, and runs the activation dialog
 * for product keys. It then reports each error with a retry choice and returns true only if no key
 * failed.
 */
namespace ZenreVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using CyvoTor.Lic.Core;

    internal sealed class ImageProvider
    {
        private string productName;

        public ImageProvider(string productName, DateTime licenseDate)
        {
            this.productName = productName;
            // The editor receives this provider and the license date; every license check below
            // reads its SortDeployment() list.
            LicenseManager = new ResourceEditor(this, licenseDate);
        }

        public ResourceEditor LicenseManager
        {
            get;
            private set;
        }

        /// <summary>
        /// Raised after each interactive AddMenu call whatever the outcome, even when the flow
        /// throws.
        /// </summary>
        public event EventHandler keywordsMap;

        private SymbolFactory BatchBuildStub
        {
            get
            {
                return MonitorControl.SearchTreeView();
            }
        }

        /// <summary>
        /// True only when a product name was given and the license manager exists.
        /// </summary>
        public bool FindSelection()
        {
            return productName != null && LicenseManager != null;
        }

        public int ActivationFlowsRunning
        {
            get;
            private set;
        }

        /// <summary>
        /// In interactive mode a null license list throws before any flow runs. Silent mode
        /// tolerates it and never raises keywordsMap.
        /// </summary>
        public ActivationFlowResult AddMenu(bool silent = false)
        {
            if (!silent && LicenseManager.SortDeployment() == null)
            {
                throw new Exception(NetworkConverter.AttachTemplate(0x1c53));
            }

            if (silent)
            {
                ActivationFlowResult result = SearchConnection(silent);
                return result;
            }

            // The finally block raises keywordsMap even when the flow throws, so subscribers can
            // react to any attempt.
            try
            {
                ActivationFlowResult result = SearchConnection(silent);
                return result;
            }
            finally
            {
                if (this.keywordsMap != null)
                {
                    this.keywordsMap(this, new EventArgs());
                }
            }
        }

        private ActivationFlowResult SearchConnection(bool silent)
        {
            ActivationFlowResult result = InsertNode(silent);

            return result;
        }

        /// <summary>
        /// Each form added here removes itself from the list when it raises FormClosed.
        /// </summary>
        public IList<Form> DisplayedForms
        {
            get;
            private set;
        } = new List<Form>();

        /// <summary>
        /// Clearing first means the list holds at most the latest form. Handlers on earlier forms
        /// stay attached, and removing a form that is already gone does nothing.
        /// </summary>
        private void LoadMethod(Form form)
        {
            if (DisplayedForms != null && DisplayedForms.Count > 0)
            {
                DisplayedForms.Clear();
            }

            if (form != null)
            {
                form.FormClosed += (sender, args) => DisplayedForms.Remove(sender as Form);
                DisplayedForms.Add(form);
            }
        }

        private void CheckActivator(Form form)
        {
            if (form != null && !DisplayedForms.Contains(form))
            {
                LoadMethod(form);
            }
        }

        /// <summary>
        /// Decision order: an installed Product license returns Succeeded. Otherwise silent mode
        /// stops with CancelledByUser. Otherwise the key flow runs and the license list is read
        /// again.
        /// </summary>
        private ActivationFlowResult InsertNode(bool silent)
        {
            if (LicenseManager == null)
            {
                throw new Exception(NetworkConverter.AttachTemplate(0x1c53));
            }

            IList<ControlStack> licenses = LicenseManager.SortDeployment();

            if (licenses != null && licenses.Any(p => p.ToggleProject == LicenseType.Product))
            {
                return ActivationFlowResult.Succeeded;
            }

            if (silent)
            {
                return ActivationFlowResult.CancelledByUser;
            }

            // Both keys are empty, so GenerateStream processes nothing, shows the no-new-keys
            // report and returns false; this path therefore returns Failure.
            if (!SortDeployment(silent, string.Empty, new ClientQueue(LicenseType.Product), string.Empty, true))
            {
                return ActivationFlowResult.Failure;
            }

            IList<ControlStack> enumerable = LicenseManager.SortDeployment();

            if (enumerable != null && enumerable.Any(p => p.ToggleProject == LicenseType.Product))
            {
                return ActivationFlowResult.Succeeded;
            }

            return ActivationFlowResult.Failure;
        }

        private bool SortDeployment(bool silent, string mainKey, ClientQueue licenseRequest, string additionalKey, bool userInitiated)
        {
            return GenerateStream(silent, licenseRequest, additionalKey, mainKey, userInitiated);
        }

        /// <summary>
        /// Returns true at once if a Product license exists. Otherwise it sets productPath,
        /// requests an evaluation license through an activator bound to a temporary window handle,
        /// and records it. It returns true only if a Product entry is then present; an
        /// EvaluationProduct entry alone does not count. Any exception during the request gives
        /// false.
        /// </summary>
        private bool ToggleProject(ref string productPath)
        {
            if (LicenseManager == null)
            {
                throw new Exception(NetworkConverter.AttachTemplate(0x1c53));
            }

            IList<ControlStack> licenses = LicenseManager.SortDeployment();

            if (licenses != null && licenses.Any(p => p.ToggleProject == LicenseType.Product))
            {
                return true;
            }

            productPath = PcitureStack.CheckActivator(NetworkConverter.AttachTemplate(0x1c88));

            var evaluationRequest = new ClientQueue(LicenseType.EvaluationProduct);

            try
            {
                if (LicenseManager == null)
                {
                    throw new Exception(NetworkConverter.AttachTemplate(0x1c53));
                }

                // The handle owner and the activator are both disposed before the license list is
                // read again.
                using (ClientEventArgs handleOwner = new ClientEventArgs())
                {
                    using (PageFactory activator = new PageFactory(handleOwner.Handle, evaluationRequest))
                    {
                        ControlStack evaluationLicense =
                            activator.DetachPciture(LicenseType.EvaluationProduct, evaluationRequest);
                        LicenseManager.LicenseInfo.FindSelection(evaluationLicense);
                    }
                }

                IList<ControlStack> installedLicenses = LicenseManager.SortDeployment();

                if (installedLicenses != null && installedLicenses.Any(p => p.ToggleProject == LicenseType.Product))
                {
                    return true;
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Keys are tried main first, then additional, and empty ones are skipped. A failing key is
        /// collected with its key text, and the loop carries on.
        /// </summary>
        private bool GenerateStream(bool silent, ClientQueue licenseRequest, string additionalKey, string mainKey, bool userInitiated)
        {
            string key = string.Empty;

            List<GroupService> activationExceptions = new List<GroupService>();
            var atLeastOneValidKey = false;

            List<string> keysToProcess = new List<string>();

            if (!string.IsNullOrEmpty(mainKey))
            {
                keysToProcess.Add(mainKey);
            }

            if (!string.IsNullOrEmpty(additionalKey))
            {
                keysToProcess.Add(additionalKey);
            }

            foreach (string keyToProcess in keysToProcess)
            {
                try
                {
                    // Set before parsing, so the recorded key is the one that failed.
                    key = keyToProcess;

                    ControlStack licenseKeyInfo = new BitmapDictionary(keyToProcess).LicenseDetails;
                    LicenseManager.LicenseInfo.FindSelection(licenseKeyInfo);
                    // Set as soon as the key is parsed and recorded, before activation. A key that
                    // later fails activation therefore counts as valid and also as an error.
                    atLeastOneValidKey = true;

                    // Only product keys in interactive mode go through the activation dialog; the
                    // returned code is stored with the current time.
                    if (licenseKeyInfo.ToggleProject == LicenseType.Product && !silent)
                    {
                        using (ClientEventArgs handleOwner = new ClientEventArgs())
                        {
                            using (PageFactory activator = new PageFactory(handleOwner.Handle, licenseKeyInfo.ProductName))
                            {
                                string activationCode = activator.AddMenu();

                                if (string.IsNullOrEmpty(activationCode))
                                {
                                    new Exception(NetworkConverter.AttachTemplate(0x1c91));
                                }

                                NetworkDictionary activationStore = new NetworkDictionary();
                                activationStore.DetachPciture(DateTime.Now, activationCode);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    activationExceptions.Add(new GroupService { Exception = ex, Key = key });
                }
            }

            // Errors are reported one at a time. A Retry answer restarts the whole flow with the
            // same arguments and returns its result, so the remaining errors are not reported.
            foreach (GroupService groupService in activationExceptions)
            {
                bool regkeyprocessed = false;

                // In silent mode, an error that maps to either code checked here shows an error
                // box and shuts the application down through StoreSerializer. The report below
                // then gets false as its second argument.
                if (silent)
                {
                    FileSite actKeyException = ConditionEditor.DisableDisk(groupService.Exception);

                    if (actKeyException != null)
                    {
                        if (actKeyException.Code == -1021 || actKeyException.Code == -1017)
                        {
                            StoreSerializer.DisableDisk();
                            regkeyprocessed = true;
                        }
                    }
                }
                // The failing key is passed to the report only in interactive mode.
                DialogResult result = PcitureContext.AttachTemplate(groupService.Exception, !regkeyprocessed, !silent ? groupService.Key : string.Empty, "");

                if (result == DialogResult.Retry)
                {
                    return this.SortDeployment(silent, mainKey, licenseRequest, additionalKey, userInitiated);
                }
            }

            // Every supplied key either sets atLeastOneValidKey or adds an error, so this report
            // appears only when no key was supplied.
            if ((!activationExceptions.Any() && !atLeastOneValidKey))
            {
                DialogResult result = PcitureContext.AttachTemplate(new FileSite(FunctionDesigner.ErrorCodes.ActivationFlowFailedNoNewKeysAccepted, ""), false, "", "");
            }

            // Success requires at least one accepted key and no error from any key.
            return (!activationExceptions.Any()) && atLeastOneValidKey;
        }

        /// <summary>
        /// Pairs a caught exception with the key that was being processed when it was thrown.
        /// </summary>
        public sealed class GroupService
        {
            public Exception Exception
            {
                get;
                set;
            }

            public string Key
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Numbering starts at 1, so Failure is 2, CancelledByUser is 3, and the default value 0
        /// matches no member.
        /// </summary>
        public enum ActivationFlowResult
        {
            Succeeded = 1,
            Failure,
            CancelledByUser
        }
    }
}
