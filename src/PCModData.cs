/*
 * Plain data holder: a group name plus untyped lists of patches, libraries, frameworks, search
 * paths, header paths, files, folders and exclusions.
 */
using System.Collections.Generic;

public class  PCModData
{
public string group { get; set; }
public List<object> patches { get; set; }
public List<object> libs { get; set; }
public List<object> librarysearchpaths { get; set; }
public List<object> frameworks { get; set; }
public List<object> frameworksearchpaths { get; set; }
public List<object> headerpaths { get; set; }
public List<object> files { get; set; }
public List<object> folders { get; set; }
public List<object> excludes { get; set; }
};
