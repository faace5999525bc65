/*
 * Reads a whole UTF-8 text file and splits it into pages of rows of comma-separated cells. A page
 * is a run of lines closed by a line whose first cell is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class CSVReader3D
{
  // CSVの読込
  public List<List<List<string>>> Read(string path)
  {
    string doc = "";

    // ファイルの読み込み
    FileInfo fi = new FileInfo(path);
    try
    {
      using (StreamReader sr = new StreamReader(fi.OpenRead(), Encoding.UTF8))
      {
        doc = sr.ReadToEnd();
      }
    }
    catch (Exception e)
    {
      throw e;
    }

    // TextエディタがCRLFだと\rが入るので、その対処（浪費？）
    doc = doc.Replace("\r", "");

    // 配列に変換
    List<string> lines = new List<string>(doc.Split('\n'));

    // データ出力
    List<List<List<string>>> output = new List<List<List<string>>>();
    List<List<string>> page = new List<List<string>>();

    for (int i = 0; i < lines.Count; i++)
    {
      List<string> lineArray = new List<string>(lines[i].Split(','));

      // An empty line or one starting with a comma closes the page. Rows after the last such line
      // are not returned, and consecutive separators add no empty pages.
      if (lineArray[0] == "")
      {
        if (0 < page.Count)
        {
          output.Add(page);
          page = new List<List<string>>();
        }
        else
        {
          // 空行が連続して入力されている時のノイズ防止
          UnityEngine.Debug.Log("Multiple empty line supposed");
        }

        continue;
      }

      page.Add(lineArray);
    }

    return output;
  }
}
