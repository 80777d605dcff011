using System;
using UnityEngine.UI;
using System.IO;
using UnityEngine;

/// <summary>
/// Type of the file browser.
/// </summary>
public enum FileBrowserType
{
	/// <summary>
	/// Chooses whether the browser picks a file or a folder.
	/// </summary>
	File,
	Directory
}
