/*
 * Shows a modal dialog that displays a passed-in string and lets the user type a value, which is
 * then read back through getValue. The dialog is modal and is made visible inside the constructor,
 * so construction blocks until a button hides it. That is why callers such as main read getValue
 * right after new returns. Sign stores the typed text and Cancel stores an empty string.
 */
using System;
using java.awt;
using javax.swing;
using ActionListener = java.awt.@event.ActionListener;
using ActionEvent = java.awt.@event.ActionEvent;


namespace dalvilin
{
	[Serializable]
	public class FormDialogue : JDialog, ActionListener
	{
		/// <summary>
		/// getValue returns this initial value if the dialog is closed without pressing either
		/// button.
		/// </summary>
		private string strValue = "TEST";
		internal JButton signButton = null;
		internal JButton cancelButton = null;
		internal JButton clButton = null;

		internal JTextField txtInput = new JTextField(10);
		internal JTextField txtSelectedValue = new JTextField(10);
		internal JLabel labelV = new JLabel("INPUT");
		/// <summary>
		/// Constructor From Dialogue
		/// </summary>
		/// <param name="strInput"> </param>
		public FormDialogue(string strInput) : base(new JFrame("Value Selection"))
		{
			setModal(true);
			JPanel panel = new JPanel(new GridLayout(4, 3));
			JLabel labelV1 = new JLabel("Passed Value Is :");
			JLabel labelV2 = new JLabel("Selected Value");

			// The caller's string replaces labelV's initial text.
			labelV.setText(strInput);
			signButton = new JButton("Sign ME");
			signButton.addActionListener(this);

			cancelButton = new JButton("Cancel");
			cancelButton.addActionListener(this);

			panel.add(labelV1);
			panel.add(labelV);
			panel.add(labelV2);
			panel.add(txtSelectedValue);
			panel.add(signButton);
			panel.add(cancelButton);

			this.setTitle("Value Return Dialog");
			setLocationRelativeTo(null);
			getContentPane().add(panel, "Center");
			// This runs after setLocationRelativeTo, so this fixed position is the one used.
			setLocation(50, 50);
			this.setPreferredSize(new Dimension(600, 400));
			pack();

			setVisible(true);
		}
		public virtual string getValue()
		{
			return strValue;
		}
		/// <summary>
		/// actionPerformed
		/// </summary>
		/// <param name="e"> </param>
		public virtual void actionPerformed(ActionEvent e)
		{
			// The sign button returns the text typed in txtSelectedValue; Cancel returns an empty string.
			if (signButton == e.getSource())
			{
				Console.Error.WriteLine("User chose yes.");
				strValue = txtSelectedValue.getText();
				setVisible(false);
			}

			else if (cancelButton == e.getSource())
			{
				Console.Error.WriteLine("User chose no.");
				strValue = "";
				setVisible(false);
			}
		}
		// for testing this form only
		public static void main(string[] argv)
		{
			Console.WriteLine("CALLING");
			FormDialogue fd = new FormDialogue("TESThhhhh");
			Console.WriteLine("FINISHED");
			Console.WriteLine("Returned Value Is" + fd.getValue());
		}
	}
}
