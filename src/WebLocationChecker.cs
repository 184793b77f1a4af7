/*
 * In a web build, asks the page to go to redirectURL when its host contains none of the listed
 * strings. An empty list sends no script.
 */
using UnityEngine;

public class WebLocationChecker : MonoBehaviour
{
	public string[] domainMustContain = null;
	public string redirectURL;
	

	void Awake()
	{
		if(domainMustContain.Length > 0)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			for(int i = 0; i < domainMustContain.Length; i++)
			{
				string domainName = domainMustContain[i];
			
				if(i > 0)
				{
					sb.Append(" && ");
				}
	
				// For ["a","b"] the conditions join as (…'a')==-1) && (…'b')==-1), so any one
				// match prevents the redirect.
				sb.Append( "(document.location.host.indexOf('" + domainName + "') == -1)");
			}
			
			string javascriptCondition = sb.ToString();
			
			Application.ExternalEval(
				"if(" + javascriptCondition + ")"
				+ " { "
				+ "document.location='" + redirectURL + "';"
				+ " }"
				);
		}
	}
	
	
}
