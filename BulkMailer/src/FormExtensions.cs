/*
 * Shows a modal dialog on the thread that owns a given control and disposes it afterwards, either
 * blocking until it closes or returning a task that completes with its result.
 */
using System;
using System.Windows.Forms;

namespace BulkMailer
{

	public static class FormExtensions
	{

		public static DialogResult ShowDialogSafe(this Form dialog, Control owner)
		{
			DialogResult result = DialogResult.None;

			// Invoke blocks until the delegate finishes, so result is set before it is returned;
			// an exception from ShowDialog reaches the caller.
			owner.Invoke(new Action(() =>
			{
				try
				{
					using (dialog)
					{
						result = dialog.ShowDialog(owner);
					}
				}
				catch (Exception)
				{
					try
					{
						dialog.Dispose();
					}
					catch
					{
						/* ignore */
					}

					throw;
				}
			}));

			return result;
		}

		public static System.Threading.Tasks.Task<DialogResult> ShowDialogSafeAsync(this Form dialog, Control owner)
		{
			var tcs = new System.Threading.Tasks.TaskCompletionSource<DialogResult>();

			// run on UI thread
			owner.BeginInvoke(new Action(() =>
			{
				try
				{
					using (dialog)
					{
						var r = dialog.ShowDialog(owner);
						tcs.SetResult(r);
					}
					// IMPORTANT: dialog is disposed here synchronously while still on UI thread
					dialog = null; // optional: prevent reuse after disposal
				}
				catch (Exception ex)
				{
					try { dialog.Dispose(); } catch { }
					// Faults the task so an awaiting caller sees the exception.
					tcs.SetException(ex);
				}
			}));

			return tcs.Task;
		}

		public static void ShowHandlCount(int iteration = 0)
		{
		}
	}
}
