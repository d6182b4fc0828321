/*
 * Deletes the value rows selected in the list view from the selected registry key after the user
 * confirms, then passes the key to ShowKey.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using System.Collections.Generic;

public sealed partial class RegistryTreeEditor : UserControl
{
    private void RemoveSelectedValues()
    {
        if (valueListView.SelectedItems.Count == 0)
        {
            MessageBox.Show("No entries selected", "Info");
            return;
        }

        if (MessageBox.Show(String.Format("Are you sure to delete {0} selected entries?",
                                          valueListView.SelectedItems.Count),
                                          "Delete?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            List<string> errors = new List<string>();

            foreach (ListViewItem item in valueListView.SelectedItems)
            {
                if (item == null)
                    continue;
                try
                {
                    // Only the key's entry list changes inside the loop, and the list view is left
                    // alone until ShowKey is called, so SelectedItems stays stable while it is
                    // walked. Rows whose Tag is not a RegistryValue are skipped.
                    RegistryValue regValue = item.Tag as RegistryValue;

                    if (regValue != null)
                    {
                        selectedKey.RegEntries.Remove(regValue);
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(item.Text);
                    Trace.TraceError("ERROR removing reg value: {0}\r\n{1}", item.Text, ex.ToString());
                }
            }
            ShowKey(selectedKey);
        }
    }
}
