using System;
using Dalvovio.Convert;

// Converts the date given on the command line: a Shamsi one (year below 1700) to Miladi, a
// Miladi one to Shamsi, e.g. 1403/01/01 gives 2024-03-20 and 2024-03-20 gives 1403/01/01.
string date = args[0];
if (DateConvert.splitDate(date)[0] < 1700)
    Console.WriteLine(DateConvert.Format(DateConvert.Shamsi2Miladi(date)));
else
    Console.WriteLine(DateConvert.Miladi2Shamsi(date));
