/*
 * Asks the user whether to overwrite a named file, offering yes, yes to all, no and no to all. The
 * constructor builds the controls, fills their text from resource strings and attaches a click
 * handler to each button. Each handler stores a fixed code in m_Result and closes the form. The
 * caller reads Result after the form has closed.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;

   public class OverWriteDialogBox : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Label m_LabelPromptText;
      private System.Windows.Forms.Button m_ButtonYes;
      private System.Windows.Forms.Button m_ButtonYesToAll;
      private System.Windows.Forms.Button m_ButtonNo;
      private System.Windows.Forms.Button m_ButtonNoToAll;

      /// <summary>
      /// Required designer variable.
      /// 
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      public OverWriteDialogBox(String fileName)
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();

         // The file name goes between two copies of the single-quote resource string, followed by
         // the question-mark string, and it is inserted as given without any escaping.
         this.m_LabelPromptText.Text = BaseUtilities.GetResourceString("lbl_OverwriteFile",true)
									+ BaseUtilities.GetResourceString("char_SingleQuote",true)
									+ fileName + 
									BaseUtilities.GetResourceString("char_SingleQuote",true)
									+ BaseUtilities.GetResourceString("char_QuestionMark",true);

         this.m_ButtonYes.Text = BaseUtilities.GetResourceString("btn_Yes",true);
         this.m_ButtonYesToAll.Text = BaseUtilities.GetResourceString("btn_YesToAll",true);
         this.m_ButtonNo.Text = BaseUtilities.GetResourceString("btn_No",true);
         this.m_ButtonNoToAll.Text = BaseUtilities.GetResourceString("btn_NoToAll",true);
         this.Text = BaseUtilities.GetResourceString("title_FileReplace",true);

         // The handlers are attached here rather than in InitializeComponent. Each one sets the
         // result code before closing the form.
         this.m_ButtonNo.Click += new EventHandler(this.m_NoButton_Click);
         this.m_ButtonYes.Click += new EventHandler(this.m_YesButton_Click);
         this.m_ButtonNoToAll.Click += new EventHandler(this.m_NoToAllButton_Click);
         this.m_ButtonYesToAll.Click += new EventHandler(this.m_YesToAllButton_Click);
      }

      /// <summary>
      /// Holds one of the codes 0 to 3 defined below. The public setter lets a caller preset the
      /// value before showing the form.
      /// </summary>
      public int Result
      {
         get{return this.m_Result;}
         set{this.m_Result = value;}
      }


      private void m_NoButton_Click(Object Sender, EventArgs e)
      {
         this.m_Result = m_NO;
         this.Close();

      }

      private void m_YesButton_Click(Object Sender, EventArgs e)
      {
         this.m_Result = m_YES;
         this.Close();
      }

      private void m_NoToAllButton_Click(Object Sender, EventArgs e)
      {
         this.m_Result = m_NOTOALL;
         this.Close();
      }

      private void m_YesToAllButton_Click(Object Sender, EventArgs e)
      {
         this.m_Result = m_YESTOALL;
         this.Close();
      }

      /// <summary>
      /// The codes are yes 0, yes to all 1, no 2 and no to all 3. The constants are private, so
      /// outside code has to compare Result against these same numbers.
      /// </summary>
      const int m_YES = 0;
      const int m_YESTOALL = 1;
      const int m_NO = 2;
      const int m_NOTOALL = 3;
      int m_Result ;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Owned components are released only on an explicit dispose, but the base class is always
         // called.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverWriteDialogBox));
         this.m_LabelPromptText = new System.Windows.Forms.Label();
         this.m_ButtonYes = new System.Windows.Forms.Button();
         this.m_ButtonYesToAll = new System.Windows.Forms.Button();
         this.m_ButtonNo = new System.Windows.Forms.Button();
         this.m_ButtonNoToAll = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // m_LabelPromptText
         // 
         resources.ApplyResources(this.m_LabelPromptText, "m_LabelPromptText");
         this.m_LabelPromptText.Name = "m_LabelPromptText";
         // 
         // m_ButtonYes
         // 
         resources.ApplyResources(this.m_ButtonYes, "m_ButtonYes");
         this.m_ButtonYes.Name = "m_ButtonYes";
         this.m_ButtonYes.UseVisualStyleBackColor = true;
         // 
         // m_ButtonYesToAll
         // 
         resources.ApplyResources(this.m_ButtonYesToAll, "m_ButtonYesToAll");
         this.m_ButtonYesToAll.Name = "m_ButtonYesToAll";
         this.m_ButtonYesToAll.UseVisualStyleBackColor = true;
         // 
         // m_ButtonNo
         // 
         resources.ApplyResources(this.m_ButtonNo, "m_ButtonNo");
         this.m_ButtonNo.Name = "m_ButtonNo";
         this.m_ButtonNo.UseVisualStyleBackColor = true;
         // 
         // m_ButtonNoToAll
         // 
         resources.ApplyResources(this.m_ButtonNoToAll, "m_ButtonNoToAll");
         this.m_ButtonNoToAll.Name = "m_ButtonNoToAll";
         this.m_ButtonNoToAll.UseVisualStyleBackColor = true;
         // 
         // OverWriteDialogBox
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
         resources.ApplyResources(this, "$this");
         this.ControlBox = false;
         this.Controls.Add(this.m_ButtonNoToAll);
         this.Controls.Add(this.m_ButtonNo);
         this.Controls.Add(this.m_ButtonYesToAll);
         this.Controls.Add(this.m_ButtonYes);
         this.Controls.Add(this.m_LabelPromptText);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "OverWriteDialogBox";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

   }
}
