/*
 * Three callbacks print conversion progress to the console while Aspose Words, Cells and Slides
 * save documents. The Words callback relies on the caller setting PageCount before saving. The
 * other two take their totals or percentages from the library's own arguments.
 */
using System;
using Aspose.Words.Saving;
using Aspose.Cells.Rendering;

public class HandlePageSavingCallback : Aspose.Words.Saving.IPageSavingCallback
{
    public int PageCount = 0;

    public virtual void PageSaving(Aspose.Words.Saving.PageSavingArgs args)
    {
        Console.WriteLine("Start saving pdf page {0}", args.PageIndex + 1);
        // PageIndex is zero-based, so adding one counts the pages handled so far; a double avoids
        // integer division, e.g. index 2 of 4 pages gives 3 / 4 * 100 = 75.
        double percent = args.PageIndex + 1;
        Console.WriteLine((int)(percent / PageCount * 100) + "% file converted");
    }
}
public class ExcelPageSavingCallback : Aspose.Cells.Rendering.IPageSavingCallback
{
    public virtual void PageStartSaving(Aspose.Cells.Rendering.PageStartSavingArgs args)
    {
        Console.WriteLine("Start saving page index {0} of pages {1}", args.PageIndex, args.PageCount);
    }

    public virtual void PageEndSaving(Aspose.Cells.Rendering.PageEndSavingArgs args)
    {
        Console.WriteLine("End saving page index {0} of pages {1}", args.PageIndex, args.PageCount);
        double percent = args.PageIndex + 1;
        Console.WriteLine((int)(percent / args.PageCount * 100) + "% file converted");
    }
}
public class ExportProgressHandler : Aspose.Slides.IProgressCallback
{
    public virtual void Reporting(double progressValue)
    {
        // Convert.ToInt32 rounds to the nearest integer, whereas the page callbacks truncate with
        // a cast.
        Console.WriteLine(Convert.ToInt32(progressValue) + "% file converted");
    }
}
