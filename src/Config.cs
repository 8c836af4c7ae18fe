/*
 * Keeps settings in an XML document whose entries are slash-separated paths. The part before the
 * last slash is an XPath to a parent element, and the last part names a child element whose
 * "value" attribute holds the text. openXmlFile must run first: it loads or creates the file and
 * remembers the name that save writes back to. The typed getters go through find and findEntry.
 * Their defaulted forms write the default back with setValue when the lookup or parse fails, so
 * the entry exists from then on.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;

namespace Terminal
{
  public class Config
  {

    /// <summary>
    /// Thrown by the getters without a default when no entry matches or a boolean text is not
    /// recognized; the defaulted getters catch it.
    /// </summary>
    public class EntryNotFoundException : Exception
    {
      public EntryNotFoundException(string message) : base(message)
      {
      }
      public EntryNotFoundException(string message, Exception inner)
          : base(message, inner)
      {
      }
    }
    XmlDocument doc = new XmlDocument();
    /// <summary>
    /// Scratch node that setValue and findEntry both overwrite on each lookup, so it carries
    /// nothing between calls.
    /// </summary>
    XmlNode node;

    //if true, a missing entry will be entered in the file with the default value
    //so, the next time a query will return this entry it will succeed and return the previously inserted default value
    bool insertOnNotFound = true;

    /// <summary>
    /// Prefixes that find tries in order; the single empty prefix looks an entry up exactly as
    /// written.
    /// </summary>
    protected string[] searchPath = new string[] { "" };

    public string[] SearchPath
    {
      get { return searchPath; }
      set { searchPath = value; }
    }

    string currentXmlFileName;

    /// <summary>
    /// A missing file is created with an empty root only when createIfNotFound is set; otherwise
    /// the method throws before loading. Load errors are shown in a message box, not thrown.
    /// </summary>
    public void openXmlFile(string fileName, bool createIfNotFound)
    {
      if(!File.Exists(fileName))
      {
        if(createIfNotFound)
          createDoc(fileName);
        else
          throw new Exception("File not found: " + fileName);
      }

      // Forgotten again when loading fails, so save() does not write over a file it could not read.
      currentXmlFileName = fileName;

      try
      {
        doc.Load(fileName);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.ToString());
        currentXmlFileName = null;
      }
    }

    /// <summary>
    /// Create xml file with empty root
    /// </summary>
    /// <param name="filename"></param>
    public static void createDoc(string filename)
    {
      System.Xml.XmlDocument doc = new XmlDocument();
      XmlTextWriter writer = new XmlTextWriter(filename, System.Text.Encoding.UTF8);
      writer.Formatting = Formatting.Indented;
      writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
      writer.WriteStartElement("root");
      writer.WriteEndElement();
      writer.Close();
    }

    public void save()
    {
      // With no remembered name, because the file was never opened or failed to load, the write
      // fails inside saveDoc and is only logged to the console.
      saveDoc(currentXmlFileName);
    }

    /// <summary>
    /// Returns true once the value is stored in memory; nothing reaches disk until save. Any
    /// exception, such as an entry with no slash (Substring gets length -1), yields false.
    /// </summary>
    public bool setValue(string entry, string val)
    {
      try
      {
        entry = entry.Replace("//", "/");
        string entryWithoutLastAtr = entry.Substring(0, entry.LastIndexOf("/"));
        node = doc.SelectSingleNode(entryWithoutLastAtr);

        if (node == null)
        {
          if (!insertOnNotFound)
            return false;

          // Missing parents are built one level at a time, starting under the document's last
          // child, which in a file made by createDoc is the root element.
          XmlNode subtree = doc.LastChild;

          string[] splitPath = entryWithoutLastAtr.Split(new char[] { '\\', '/', '|' }, StringSplitOptions.RemoveEmptyEntries);
          string tmp = "";
          for (int i = 0; i < splitPath.Length; i++)
          {
            // tmp always starts with a slash, so each step queries an absolute path ("/root", then
            // "/root/Settings"). An existing element is reused, and only absent ones are appended
            // under the previous level.
            tmp += "/" + splitPath[i];
            if (tmp == "")
              tmp = "/";

            node = doc.SelectSingleNode(tmp);
            if (node == null)
            {
              node = doc.CreateElement(splitPath[i]);
              subtree.AppendChild(node);
            }
            subtree = node;
          }
        }

        // Strips the parent path and the leftover slash: for "root/Settings/Window/Top" the parent
        // is "root/Settings/Window" and "/Top" becomes "Top".
        string lastAtrib = entry.Replace(entryWithoutLastAtr, "");
        lastAtrib = lastAtrib.Replace("/", "");

        // An existing child keeps its other attributes and only "value" is replaced; a missing
        // child is created empty first.
        System.Xml.XmlElement elementLast = ((XmlElement)node.SelectSingleNode(lastAtrib));
        if (elementLast == null)
        {
          elementLast = doc.CreateElement(lastAtrib);
          node.AppendChild(elementLast);
        }
        elementLast.SetAttribute("value", val);

        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }


    private void saveDoc(string docPath)
    {
      try
      {
        XmlTextWriter writer = new XmlTextWriter(docPath, null);
        writer.Formatting = Formatting.Indented;
        // The whole document is rewritten, indented; a failure is printed to the console and not
        // reported to the caller.
        doc.WriteTo(writer);
        writer.Flush();
        writer.Close();
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
      }
    }

    protected string find(string entry)
    {
      try
      {
        for (int i = 0; i < searchPath.Length; ++i)
        {
          string result = findEntry(searchPath[i] + entry);

          if (result != null)
            return result;
        }

        return null;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Splits the key the same way setValue does but never creates nodes. A key with no slash
    /// throws here, outside the try, and find catches it. A matching element without a "value"
    /// attribute yields an empty string, not null.
    /// </summary>
    private string findEntry(string key)
    {
      string entryWithoutLastAtr = key.Substring(0, key.LastIndexOf("/"));

      try
      {
        node = doc.SelectSingleNode(entryWithoutLastAtr);
        if (node != null)
        {
          string lastAtrib = key.Replace(entryWithoutLastAtr, "");
          lastAtrib = lastAtrib.Replace("/", "");
          System.Xml.XmlElement elementLast = ((XmlElement)node.SelectSingleNode(lastAtrib));
          if (elementLast != null)
          {
            return elementLast.GetAttribute("value");
          }
        }
      }
      catch
      {
      }
      return null;
    }

    public string getString(string entry)
    {
      string val = find(entry);
      if (val != null)
        return val;
      else throw new EntryNotFoundException(entry + " not found");
    }

    public int getInt(string entry)
    {
      string val = find(entry);
      if (val != null)
        return int.Parse(val);
      else throw new EntryNotFoundException(entry + " not found");
    }

    public float getFloat(string entry)
    {
      string val = find(entry);
      if (val != null)
        return float.Parse(val);
      else throw new EntryNotFoundException(entry + " not found");
    }

    /// <summary>
    /// Matching ignores case: "1", "true" and "yes" give true, and "0", "false" and "no" give
    /// false. Any other text throws, so the defaulted overload replaces it with the default.
    /// </summary>
    public bool getBool(string entry)
    {
      string val = find(entry);
      if (val != null)
      {
        if (val.ToLowerInvariant().Equals("1")) return true;
        else if (val.ToLowerInvariant().Equals("true")) return true;
        else if (val.ToLowerInvariant().Equals("yes")) return true;
        else if (val.Equals("0")) return false;
        else if (val.ToLowerInvariant().Equals("false")) return false;
        else if (val.ToLowerInvariant().Equals("no")) return false;
        else throw new EntryNotFoundException(entry + ": invalid value");
      }
      else
      {
        throw new EntryNotFoundException(entry + " not found");
      }
    }

    /// <summary>
    /// Any failure overwrites the entry with the default, whether the entry is missing or its text
    /// does not parse. For example, a stored "abc" with default 100 returns 100 and leaves "100" in
    /// the document.
    /// </summary>
    public int getInt(string entry, int defaultValue)
    {
      try
      {
        return getInt(entry);
      }
      catch
      {
        setValue(entry, defaultValue.ToString());
        return defaultValue;
      }
    }

    public float getFloat(string entry, float defaultValue)
    {
      try
      {
        return getFloat(entry);
      }
      catch
      {
        setValue(entry, defaultValue.ToString());
        return defaultValue;
      }
    }

    public bool getBool(string entry, bool defaultValue)
    {
      try
      {
        return getBool(entry);
      }
      catch
      {
        // The default is stored as "True" or "False", which getBool reads back through its
        // case-insensitive match.
        setValue(entry, defaultValue.ToString());
        return defaultValue;
      }
    }

    public string getString(string entry, string defaultValue)
    {
      try
      {
        return getString(entry);
      }
      catch
      {
        setValue(entry, defaultValue);
        return defaultValue;
      }
    }

  }
}
