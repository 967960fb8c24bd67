using System;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace XSkinEditor
{
  public class ExForm : SkinForm
  {
    #region Constructor

    public ExForm()
    {
      InitializeComponent();
    }

    #endregion

    #region Variables

    private System.ComponentModel.IContainer components = null;

    #endregion

    // Dispose
    protected override void Dispose(bool disposing)
    {
      // Only on explicit dispose does the container release its components; finalizer calls skip
      // it.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets no controls; every child control of a generated form comes from fields filled in after
    /// construction.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "ExForm";
    }
  }

  #region SkinApplicationException exception class

  /// <summary>
  /// Class for exception thrown by ComponentTree class.
  /// </summary>
  public class SkinApplicationException : Exception
  {
    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    public SkinApplicationException()
    {
    }

    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    /// <param name="message">Message where object is invalid</param>
    public SkinApplicationException(String message) : base(message)
    {
    }

    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    /// <param name="message">Message where object is invalid</param>
    /// <param name="innerException">Exception with the additional problem info</param>
    public SkinApplicationException(String message, Exception innerException) : base(message, innerException)
    {
    }
  }

  #endregion

  #region InvalidSkinObjectCollectionException exception class

  /// <summary>
  /// Class for exception thrown when a skin object collection is invalid.
  /// </summary>
  public class InvalidSkinObjectCollectionException : Exception
  {
    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    public InvalidSkinObjectCollectionException()
    {
    }

    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    /// <param name="message">Message where object is invalid</param>
    public InvalidSkinObjectCollectionException(String message) : base(message)
    {
    }

    /// <summary>
    /// Creates an instance of the exception class
    /// </summary>
    /// <param name="message">Message where object is invalid</param>
    /// <param name="innerException">Exception with the additional problem info</param>
    public InvalidSkinObjectCollectionException(String message, Exception innerException) : base(message, innerException)
    {
    }
  }

  #endregion
}
