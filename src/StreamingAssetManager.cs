/*
 * Declares a SingletonNoMono singleton that offers an ExportPlayerFile call.
 */
using System.Collections.Generic;using UnityEngine;using System;using System.IO;
public class StreamingAssetManager:SingletonNoMono<StreamingAssetManager>
{
public void ExportPlayerFile()
{}}
