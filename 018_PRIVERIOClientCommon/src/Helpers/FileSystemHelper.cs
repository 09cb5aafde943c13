using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PRIVERIO.Client.Common.Helpers;

/// <summary>
/// Static helpers that act directly on the file system. I/O exceptions reach the caller, except
/// per-file copy failures, which CopyDirectory and CopyDirectoryAsync can swallow.
/// </summary>
public class FileSystemHelper
{
  public static bool IsFolder( string path )
  {
    // File.GetAttributes throws when the path does not exist, so both callers below need an
    // existing path.
    var attr = File.GetAttributes( path );
    return attr.HasFlag( FileAttributes.Directory );
  }

  public static bool FolderHasChildren( string folderPath )
  {
    // This rejects any path containing "..", including a plain name such as "a..b", before the
    // disk is touched.
    if ( folderPath.Contains( ".." ) )
    {
      throw new ArgumentException( "Invalid file path" );
    }

    if ( !IsFolder( folderPath ) )
    {
      return false;
    }

    var files  = Directory.GetFiles( folderPath );
    var folder = Directory.GetDirectories( folderPath );

    // An existing file and an empty folder both give false.
    return files.Length != 0 || folder.Length != 0;
  }

  public static void DeleteFolderRecursively( string folderPath )
  {
    // A path that is a file, not a folder, falls through the IsFolder check and is left alone.
    if ( folderPath.Contains( ".." ) )
    {
      throw new ArgumentException( "Invalid file path" );
    }

    if ( !IsFolder( folderPath ) )
    {
      return;
    }

    var files = Directory.GetFiles( folderPath );

    foreach ( string file in files )
    {
      File.Delete( file );
    }

    var folders = Directory.GetDirectories( folderPath );

    foreach ( string folder in folders )
    {
      // Files are deleted first and subfolders are handled depth first, so Directory.Delete below
      // only ever meets an empty folder.
      DeleteFolderRecursively( folder );
    }

    Directory.Delete( folderPath );
  }

  public static void CopyDirectory( string sourceDir, string destDir, WELTERIA.PRIVERIO.Logger.ILog? log = null, bool throwIfError = false )
  {
    // Use a stack to avoid recursion depth limits and stack overflow risks on deep folder structures.
    var directoryStack = new Stack<( string source, string destination )>();
    // The stack is last in, first out, so the copy goes depth first and handles the last listed
    // subfolder first.
    directoryStack.Push( (sourceDir, destDir) );

    while ( directoryStack.Count > 0 )
    {
      var ( source, destination ) = directoryStack.Pop();

      // Create destination directory if it doesn't exist
      if ( !Directory.Exists( destination ) )
      {
        Directory.CreateDirectory( destination );
      }

      // Copy all files
      foreach ( var file in Directory.GetFiles( source ) )
      {
        try
        {
          string destFilePath = Path.Combine( destination, Path.GetFileName( file ) );
          // Overwrite is not requested, so an existing destination file fails here and, unless
          // throwIfError is set, is logged and skipped.
          File.Copy( file, destFilePath );
        }
        catch ( Exception e )
        {
          log?.WriteWarning( "Failed to copy file: " + e.Message, null );

          if ( throwIfError )
          {
            throw;
          }
        }
      }

      // Push subdirectories onto the stack for further processing
      foreach ( var subDir in Directory.GetDirectories( source ) )
      {
        string destSubDir = Path.Combine( destination, Path.GetFileName( subDir ) );
        directoryStack.Push( ( subDir, destSubDir ) );
      }
    }
  }

  /// <summary>
  /// Asynchronously copies a directory and its contents to a destination directory.
  /// This method preserves all files and subdirectories while ensuring non-blocking execution for UI responsiveness.
  /// </summary>
  /// <param name="sourceDir">The source directory path to copy from.</param>
  /// <param name="destDir">The destination directory path to copy to.</param>
  /// <param name="log">Optional logger for recording warnings and errors during the copy operation.</param>
  /// <param name="throwIfError">If true, exceptions will be thrown when encountered; otherwise, errors are logged and skipped.</param>
  /// <param name="cancellationToken">Optional cancellation token to abort the operation.</param>
  /// <returns>A task representing the asynchronous copy operation.</returns>
  public static async Task CopyDirectoryAsync( string sourceDir, string destDir, WELTERIA.PRIVERIO.Logger.ILog? log = null, bool throwIfError = false, CancellationToken cancellationToken = default )
  {
    // Use a stack instead of recursion to avoid stack overflow on deep folder structures
    var directoryStack = new Stack<( string source, string destination )>();
    directoryStack.Push( (sourceDir, destDir) );

    while ( directoryStack.Count > 0 )
    {
      // Cancellation is checked before each directory and each file. An OperationCanceledException
      // from CopyToAsync is caught below like any other failure, so it only escapes directly when
      // throwIfError is set; otherwise the next check ends the run.
      cancellationToken.ThrowIfCancellationRequested();

      var ( currentSource, currentDest ) = directoryStack.Pop();

      // Create destination directory if it doesn't exist
      if ( !Directory.Exists( currentDest ) )
      {
        Directory.CreateDirectory( currentDest );
      }

      // Copy all files in current directory asynchronously
      foreach ( var file in Directory.GetFiles( currentSource ) )
      {
        cancellationToken.ThrowIfCancellationRequested();

        try
        {
          string destFilePath = Path.Combine( currentDest, Path.GetFileName( file ) );

          // Use asynchronous file copy with proper buffering for large files and network drives
          await using var sourceStream  = new FileStream( file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, bufferSize: Constants.FileSystemHelper.FILE_SYSTEM_HELPER_COPY_BUFFER_SIZE, useAsync: true );
          // FileMode.Create truncates an existing destination file, unlike the synchronous copy,
          // which fails on it.
          await using var destStream = new FileStream( destFilePath, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize: Constants.FileSystemHelper.FILE_SYSTEM_HELPER_COPY_BUFFER_SIZE, useAsync: true );

          await sourceStream.CopyToAsync( destStream, cancellationToken );

          // Yield control to the async scheduler to keep the UI responsive
          await Task.Yield();
        }
        catch ( Exception e )
        {
          log?.WriteWarning( "Failed to copy file: " + e.Message, null );

          if ( throwIfError )
          {
            throw;
          }
        }
      }

      // Push subdirectories onto the stack for iterative processing (avoids recursion depth limits)
      foreach ( var subDir in Directory.GetDirectories( currentSource ) )
      {
        string destSubDir = Path.Combine( currentDest, Path.GetFileName( subDir ) );
        directoryStack.Push( (subDir, destSubDir) );
      }
    }
  }

  public static string CreateNewUniqueFolder( string desiredFolderName )
  {
    int    suffix    = 0;
    string newFolder = desiredFolderName;

    // The first suffix is 0. If "Data" exists, this tries "Data0", then "Data1", and so on, then
    // creates and returns the first free name.
    while ( Directory.Exists( desiredFolderName ) )
    {
      desiredFolderName = $"{newFolder}{suffix}";
      suffix++;
    }

    Directory.CreateDirectory( desiredFolderName );

    return desiredFolderName;
  }

  public static string GetTempFolderPath()
  {
    return Path.GetTempPath();
  }
}
