using System;

using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage.Media']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessage$Media", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageMediaInvoker")]
	public interface IInboxMessageMedia : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage.Media']/method[@name='altText' and count(parameter)=0]"
		[Register ("altText", "()Ljava/lang/String;", "GetAltTextHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageMediaInvoker, MarketingCloudSdk.Droid")]
		string AltText ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage.Media']/method[@name='url' and count(parameter)=0]"
		[Register ("url", "()Ljava/lang/String;", "GetUrlHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageMediaInvoker, MarketingCloudSdk.Droid")]
		string Url ();

	}
}
