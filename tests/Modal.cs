using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The one helper for the message boxes and modal dialogs that a job brings up. A WinForms timer,
// started before the job on the job's thread, ticks inside each dialog's own modal loop. On the
// topmost open modal form it notes what the form shows (caption, message, control texts, list
// items), lets `look` see the form, then answers with the next step: a button's text, or a rooted
// path typed into a file dialog and accepted. A form that comes up with no step left, or that is
// not answered within 20 s of the step before, is closed (OK for a one-button message, else
// Cancel), and the test fails.
static class Modal
{
    public static List<string> Answer(Action job, params string[] steps)
    {
        return Answer(job, null, steps);
    }

    public static List<string> Answer(Action job, Action<Form> look, params string[] steps)
    {
        List<string> shown = new List<string>();
        Exception failure = null;
        Form pending = null, seen = null;
        DateTime end = DateTime.Now.AddSeconds(20), shownAt = DateTime.Now;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        timer.Interval = 50;
        timer.Tick += delegate
        {
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            bool late = DateTime.Now > end;
            if (form != seen)
            {
                seen = form;
                shownAt = DateTime.Now;
            }
            if (form == null || form == pending && !late)
                return;
            List<Button> buttons = Controls(form).OfType<Button>().ToList();
            string step = shown.Count < steps.Length ? steps[shown.Count] : null;
            // A file dialog is answered once it has listed its folder.
            Button button = step == null ? null : !Path.IsPathRooted(step) ? buttons.FirstOrDefault(b => b.Text == step)
                : DateTime.Now > shownAt.AddSeconds(0.5) ? form.AcceptButton as Button : null;
            if (button == null || form == pending)
            {
                if (step != null && !late)
                    return;
                failure = failure ?? new Exception("unanswered dialog: " + Texts(form));
                form.DialogResult = buttons.Count == 1 ? DialogResult.OK : DialogResult.Cancel;
                return;
            }
            shown.Add(Texts(form));
            try { if (look != null) look(form); }
            catch (Exception e) { failure = failure ?? e; }
            // The click runs after this tick, so that a dialog it opens gets ticks of its own.
            pending = form;
            end = DateTime.Now.AddSeconds(20);
            form.BeginInvoke(new Action(delegate
            {
                pending = null;
                if (Path.IsPathRooted(step))
                {
                    StopThumbnails(form);
                    form.ActiveControl.Text = step;
                }
                button.PerformClick();
            }));
        };
        timer.Start();
        try { job(); }
        finally { timer.Dispose(); }
        if (failure != null)
            throw failure;
        Assert.Equal(steps.Length, shown.Count);
        return shown;
    }

    // Mono's file dialog makes thumbnails of the images in its folder on a thread that holds a
    // lock while it waits for the dialog's thread, and closing the dialog waits for that lock. The
    // thumbnails are stopped, and the one under way let finish, before the dialog is answered.
    static void StopThumbnails(Form dialog)
    {
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        foreach (Control view in Controls(dialog).Where(c => c.GetType().Name == "MWFFileView"))
        {
            object creator = view.GetType().GetField("thumbCreator", flags).GetValue(view);
            if (creator == null)
                continue;
            creator.GetType().GetField("stopped", flags).SetValue(creator, true);
            object busy = creator.GetType().GetField("lockobject", flags).GetValue(creator);
            while (!Monitor.TryEnter(busy))
                Application.DoEvents();
            Monitor.Exit(busy);
        }
    }

    static IEnumerable<Control> Controls(Control parent)
    {
        foreach (Control c in parent.Controls)
        {
            yield return c;
            foreach (Control d in Controls(c))
                yield return d;
        }
    }

    // A message box draws its text itself; Mono keeps it in the form's msgbox_text.
    static string Texts(Form form)
    {
        FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        IEnumerable<string> items = Controls(form).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>().Select(i => i.Text));
        return string.Join("\n", new[] { form.Text, message == null ? "" : (string)message.GetValue(form) }
            .Concat(Controls(form).Select(c => c.Text)).Concat(items));
    }
}
