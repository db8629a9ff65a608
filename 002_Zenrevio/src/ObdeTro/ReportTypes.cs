/// <summary>The base of a status reporter (IStatusReporter).</summary>
internal interface IReporterBase
{
}

/// <summary>The channel side of a status reporter (IStatusReporter).</summary>
internal interface IReportChannel
{
}

/// <summary>One entry a status reporter writes out (IStatusReporter.Report).</summary>
internal class ReportEntry
{
}

/// <summary>What a value converter (IValueConverter) turns a number or a time into.</summary>
internal class ConvertedValue
{
}
