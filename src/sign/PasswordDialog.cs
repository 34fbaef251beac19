/*
 * Provides a modal password prompt whose outcome is read after it hides: selectedOption records OK
 * or CANCEL, and the typed characters come from the field. Button clicks reach actionPerformed
 * through action commands, while Enter on a focused button or Escape in any of the three controls
 * reaches the key listener; a separate OK listener copies the field's characters into the password
 * field. The nested listener classes hold the owning dialog and use static accessors to reach its
 * private members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using java.awt;
using java.awt.@event;
using javax.swing;

namespace dalvilin.sign
{
	[SourceFile("PasswordDialog.java")]
	[Implements(new string[] { "java.awt.event.ActionListener" })]
	[System.Serializable]
	public class PasswordDialog : JDialog, ActionListener
	{
		// The action commands set in the constructor use these same strings, which askPassword
		// compares against.
		public const string OPTION_OK = "OK";

		public const string OPTION_CANCEL = "CANCEL";

		// Filled only by the OK button's click listener; getPassword reads the field directly
		// instead.
		internal char[] password;

		// Null until OK or Cancel is chosen; each new dialog starts with null, so no earlier
		// prompt's choice carries over.
		[Modifiers(Modifiers.Private)]
		private string selectedOption;

		[Modifiers(Modifiers.Private)]
		private JButton jButtonCancel;

		[Modifiers(Modifiers.Private)]
		private JButton jButtonOK;

		[Modifiers(Modifiers.Private)]
		private JLabel jLabelPassword;

		[Modifiers(Modifiers.Private)]
		private JPasswordField jPasswordField;

		// A single instance is shared by the OK button, the Cancel button and the password field.
		[Modifiers(Modifiers.Private)]
		internal KeyListener keyListener;

		[LineNumberTable(new byte[]
		{
			159, 185, 235, 160, 86, 236, 159, 171, 102, 112,
			135, 236, 70, 112, 108, 145, 112, 108, 145, 112,
			108, 147
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PasswordDialog(JFrame parentFrame, string message)
			: base(parentFrame, message, true)
		{
			// Passing true to the base constructor makes the dialog modal; the key listener is
			// created before initComponents and attached after it, once the controls exist.
			keyListener = new PasswordDialogKeyListener(this);
			initComponents();
			setSize(328, 140);
			setLocationRelativeTo(parentFrame);
			addWindowListener(new PasswordDialogWindowListener(this));
			jButtonOK.setActionCommand("OK");
			jButtonOK.addActionListener(this);
			jButtonOK.addKeyListener(this.keyListener);
			jButtonCancel.setActionCommand("CANCEL");
			jButtonCancel.addActionListener(this);
			jButtonCancel.addKeyListener(this.keyListener);
			// Enter in the password field fires the PASSWORD command, which matches neither branch
			// of actionPerformed, so Enter there does not close the dialog.
			jPasswordField.setActionCommand("PASSWORD");
			jPasswordField.addActionListener(this);
			jPasswordField.addKeyListener(this.keyListener);
		}

		public virtual string getSelectedOption()
		{
			return selectedOption;
		}

		[LineNumberTable(39)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual char[] getPassword()
		{
			// Returns the field's current characters on each call, independent of the password
			// field captured on OK.
			return jPasswordField.getPassword();
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(27)]
		internal static void ForwardOkAction(PasswordDialog dialog, ActionEvent @event)
		{
			dialog.jButtonOKActionPerformed(@event);
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(27)]
		internal static JButton GetCancelButton(PasswordDialog dialog)
		{
			return dialog.jButtonCancel;
		}

		[LineNumberTable(27)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static string SetSelectedOption(PasswordDialog dialog, string value)
		{
			return dialog.selectedOption = value;
		}

		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		[LineNumberTable(27)]
		internal static JButton GetOkButton(PasswordDialog dialog)
		{
			return dialog.jButtonOK;
		}

		[LineNumberTable(new byte[] { 57, 113 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void jButtonOKActionPerformed(ActionEvent evt)
		{
			password = jPasswordField.getPassword();
		}

		[LineNumberTable(new byte[]
		{
			27, 107, 107, 107, 139, 140, 120, 112, 114, 115,
			114, 150, 112, 241, 69, 114, 147, 112, 114, 120
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void initComponents()
		{
			jLabelPassword = new JLabel();
			jPasswordField = new JPasswordField();
			jButtonOK = new JButton();
			jButtonCancel = new JButton();
			// A null layout places every control by its setBounds rectangle, arranged to fit the
			// 328 by 140 window set in the constructor.
			getContentPane().setLayout(null);
			jLabelPassword.setFont(new Font("Tahoma", Font.BOLD, 10));
			jLabelPassword.setText("Enter Password");
			getContentPane().add(jLabelPassword);
			jLabelPassword.setBounds(10, 30, 79, 20);
			getContentPane().add(jPasswordField);
			jPasswordField.setBounds(100, 30, 170, 20);
			jButtonOK.setText("OK");
			// This listener runs in addition to the dialog itself, which the constructor also
			// registers on the same button.
			jButtonOK.addActionListener(new OkButtonActionListener(this));
			getContentPane().add(jButtonOK);
			jButtonOK.setBounds(120, 60, 47, 23);
			jButtonCancel.setText("Cancel");
			getContentPane().add(jButtonCancel);
			jButtonCancel.setBounds(190, 60, 65, 23);
		}

		[LineNumberTable(new byte[]
		{
			68, 135, 109, 107, 105, 109, 107, 137
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void actionPerformed(ActionEvent e)
		{
			string command = e.getActionCommand();
			// Only OK and CANCEL hide the dialog, releasing the blocked setVisible(true) in the
			// caller; any other command is ignored.
			if (java.lang.String.instancehelper_equals(command, (object)"OK"))
			{
				selectedOption = OPTION_OK;
				setVisible(false);
			}
			else if (java.lang.String.instancehelper_equals(command, (object)"CANCEL"))
			{
				selectedOption = OPTION_CANCEL;
				setVisible(false);
			}
		}

		[HideFromJava]
		protected PasswordDialog(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	[EnclosingMethod("dalvilin.sign.PasswordDialog", "<init>", "(Ljavax.swing.JFrame;Ljava.lang.String;)V")]
	[SourceFile("PasswordDialog.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class PasswordDialogWindowListener : WindowAdapter
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal PasswordDialog OwnerDialog;

		[LineNumberTable(48)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal PasswordDialogWindowListener(PasswordDialog ownerDialog)
		{
			OwnerDialog = ownerDialog;
		}

		/// <summary>
		/// Adds no handling when the window is closing, so selectedOption is not set by it.
		/// </summary>
		public override void windowClosing(WindowEvent e)
		{
		}
	}

	[Implements(new string[] { "java.awt.event.ActionListener" })]
	[EnclosingMethod("dalvilin.sign.PasswordDialog", "initComponents", "()V")]
	[SourceFile("PasswordDialog.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class OkButtonActionListener : ActionListener
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal PasswordDialog OwnerDialog;

		[LineNumberTable(92)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal OkButtonActionListener(PasswordDialog ownerDialog)
		{
			OwnerDialog = ownerDialog;
		}

		[LineNumberTable(new byte[] { 44, 110 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void actionPerformed(ActionEvent e)
		{
			// Copies the field's characters into the dialog's password field through the static
			// accessor.
			PasswordDialog.ForwardOkAction(OwnerDialog, e);
		}
	}

	[EnclosingMethod("dalvilin.sign.PasswordDialog", null, null)]
	[SourceFile("PasswordDialog.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class PasswordDialogKeyListener : KeyAdapter
	{
		[Modifiers(Modifiers.Final | Modifiers.Synthetic)]
		internal PasswordDialog OwnerDialog;

		[LineNumberTable(129)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal PasswordDialogKeyListener(PasswordDialog ownerDialog)
		{
			OwnerDialog = ownerDialog;
		}

		[LineNumberTable(new byte[] { 81, 127, 8, 113, 140, 125, 113, 142 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void keyPressed(KeyEvent e)
		{
			// Escape from any control this listener is attached to cancels, as does Enter while
			// the Cancel button has focus.
			if (e.getKeyCode() == KeyEvent.VK_ESCAPE || (e.getSource() == (object)PasswordDialog.GetCancelButton(OwnerDialog) && e.getKeyCode() == KeyEvent.VK_ENTER))
			{
				PasswordDialog.SetSelectedOption(OwnerDialog, PasswordDialog.OPTION_CANCEL);
				OwnerDialog.setVisible(false);
			}
			// Enter while the OK button has focus selects OK; both checks run, but one key event
			// satisfies at most one of them because they need different keys or sources.
			if (e.getSource() == (object)PasswordDialog.GetOkButton(OwnerDialog) && e.getKeyCode() == KeyEvent.VK_ENTER)
			{
				PasswordDialog.SetSelectedOption(OwnerDialog, PasswordDialog.OPTION_OK);
				OwnerDialog.setVisible(false);
			}
		}
	}
}
