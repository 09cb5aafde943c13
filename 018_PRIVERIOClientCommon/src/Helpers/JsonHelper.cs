/*
 * Reads a JSON file and deserializes it to the requested type with Newtonsoft.Json, after
 * rejecting null paths and parent-directory segments.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace PRIVERIO.Client.Common.Helpers;

public class JsonHelper
{
  public static T? ReadExternalJsonFile<T>( string file )
  {
    if ( file == null || file.Contains( "../" ) || file.Contains( "..\\" ) )
    {
      throw new ArgumentException( "Invalid file path" );
    }

    string config = File.ReadAllText( file );
    return JsonConvert.DeserializeObject<T>( config );
  }
}
