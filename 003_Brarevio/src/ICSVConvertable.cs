/*
 * Contract for a type that builds a T from nested lists of CSV strings and writes itself back as
 * rows of strings, with a count of header rows to drop.
 */
using System.Collections.Generic;

public interface ICSVConvertable<T>
{
    T FromCSV(List<List<List<string>>> csv);
    List<List<string>> ToCSV();
    int GetHeaderDropNumber();
}
