using System;
using dalvilin.sign;

namespace dalvilin
{

	public class melvero : Object
	{
		public static string myApp(string tbs)
		{
			// Test launcher: shows the signer window, waits a fixed 10 seconds, prints the
			// signature and returns a fixed string.
			WebsignerResponse response = new WebsignerResponse(null);
			WebsignerRequest request = new WebsignerRequest(tbs,"sign","","AAAPA1234A");
			Websigner websigner=new Websigner(request,response);
			websigner.setVisible(true);
			try
			{
				//waits for the component to flush all its activities before exiting from
				//main program
				java.lang.Thread.sleep(10000);
			}
			catch (java.lang.InterruptedException)
			{
			}
			Console.WriteLine("Main result " + response.getSignature());
			return "signedData";
		}
		public melvero()
		{
		}
		public static void main(string[] args)
		{
			myApp("vasdfsdfr");
		}
	}

}
