/*
 * Plain data holder with string, int and list auto-properties.
 */
using System.Collections.Generic;

public class PTestJson
{
public string key1 { get; set;}
public int key2 { get; set;}
public List<object> key3 { get; set; }
public string key4 { get; set; }
}
