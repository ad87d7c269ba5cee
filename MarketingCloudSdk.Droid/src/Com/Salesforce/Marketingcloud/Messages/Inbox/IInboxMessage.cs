using System;
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessage", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker")]
	public interface IInboxMessage : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='alert' and count(parameter)=0]"
		[Register ("alert", "()Ljava/lang/String;", "GetAlertHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Alert ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='contentType' and count(parameter)=0]"
		[Register ("contentType", "()I", "GetContentTypeHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		int ContentType ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='custom' and count(parameter)=0]"
		[Register ("custom", "()Ljava/lang/String;", "GetCustomHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Custom ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='customKeys' and count(parameter)=0]"
		[Register ("customKeys", "()Ljava/util/Map;", "GetCustomKeysHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		global::System.Collections.Generic.IDictionary<string, string> CustomKeys ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='deleted' and count(parameter)=0]"
		[Register ("deleted", "()Z", "GetDeletedHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		bool Deleted ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='endDateUtc' and count(parameter)=0]"
		[Register ("endDateUtc", "()Ljava/util/Date;", "GetEndDateUtcHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		global::Java.Util.Date EndDateUtc ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='id' and count(parameter)=0]"
		[Register ("id", "()Ljava/lang/String;", "GetIdHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Id ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='media' and count(parameter)=0]"
		[Register ("media", "()Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage$Media;", "GetMediaHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageMedia Media ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='messageHash' and count(parameter)=0]"
		[Register ("messageHash", "()Ljava/lang/String;", "GetMessageHashHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string MessageHash ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='messageType' and count(parameter)=0]"
		[Register ("messageType", "()I", "GetMessageTypeHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		int MessageType ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='read' and count(parameter)=0]"
		[Register ("read", "()Z", "GetReadHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		bool Read ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='requestId' and count(parameter)=0]"
		[Register ("requestId", "()Ljava/lang/String;", "GetRequestIdHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string RequestId ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='setDeleted' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setDeleted", "(Z)V", "GetSetDeleted_ZHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		void SetDeleted (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='setRead' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setRead", "(Z)V", "GetSetRead_ZHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		void SetRead (bool p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='sound' and count(parameter)=0]"
		[Register ("sound", "()Ljava/lang/String;", "GetSoundHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Sound ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='startDateUtc' and count(parameter)=0]"
		[Register ("startDateUtc", "()Ljava/util/Date;", "GetStartDateUtcHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		global::Java.Util.Date StartDateUtc ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='subject' and count(parameter)=0]"
		[Register ("subject", "()Ljava/lang/String;", "GetSubjectHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Subject ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='title' and count(parameter)=0]"
		[Register ("title", "()Ljava/lang/String;", "GetTitleHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Title ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessage']/method[@name='url' and count(parameter)=0]"
		[Register ("url", "()Ljava/lang/String;", "GetUrlHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageInvoker, MarketingCloudSdk.Droid")]
		string Url ();

	}
}
