namespace torneLin
{
    /// <summary>
    /// Picks a job from Form2's partial search
    /// </summary>
    public class Form6 : Form5
    {
        protected override void FillList()
        {
            Fill(Form2.SendArrayfoundJobList, 0);
        }

        protected override void Choose(string text)
        {
            // Form2's activation runs the exact lookup of the chosen number
            Form2.foundworkOrderNumber = text.Substring(0, text.IndexOf(" : "));
            Form2.foundJobsListSelected = true;
        }
    }
}
