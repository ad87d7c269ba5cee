/*
 * Binds a Java inbox manager and its two listener interfaces into C#. The manager exposes message
 * lists and counts split into all, read, unread and deleted. It also has methods to mark one or
 * all messages read, delete a message, refresh the inbox, and register or unregister a response
 * listener. RefreshInbox takes an IInboxMessageManagerInboxRefreshListener whose OnRefreshComplete
 * receives a bool. InboxResponseListener instances go to RegisterInboxResponseListener and
 * UnregisterInboxResponseListener and receive a list of IInboxMessage in OnInboxMessagesChanged.
 * Every getter and method is reached through a Register attribute naming the Java method, its JNI
 * signature and a handler on an Invoker type in MarketingCloudSdk.Droid.
 */
using System.Collections.Generic;

using Android.Runtime;

namespace Com.Salesforce.Marketingcloud.Messages.Inbox
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker")]
	public interface IInboxMessageManager : global::Android.Runtime.IJavaObject {
		
		/// <summary>
		/// Bound to getDeletedMessageCount with signature ()I, so the Java int arrives as a C# int.
		/// This is a separate Java call from the DeletedMessages getter, and nothing in this
		/// interface makes the two reads come from one snapshot, so a count and a list read at
		/// different moments need not agree.
		/// </summary>
		int DeletedMessageCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getDeletedMessageCount' and count(parameter)=0]"
			[Register ("getDeletedMessageCount", "()I", "GetGetDeletedMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getDeletedMessages. The JNI signature ()Ljava/util/List; carries no element
		/// type because Java generics are erased, so the IInboxMessage element type comes from this
		/// C# declaration, not from the Java signature. Elements are exposed through the
		/// IInboxMessage interface, reached through its own Invoker type when the Java objects
		/// cross over.
		/// </summary>
		global::System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage> DeletedMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getDeletedMessages' and count(parameter)=0]"
			[Register ("getDeletedMessages", "()Ljava/util/List;", "GetGetDeletedMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getMessageCount with signature ()I. It is the only count getter without a read,
		/// unread or deleted qualifier. This interface does not state how it relates to the other
		/// three counts, so do not derive one count from the others.
		/// </summary>
		int MessageCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getMessageCount' and count(parameter)=0]"
			[Register ("getMessageCount", "()I", "GetGetMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getMessages, with the same erased java.util.List shape as the other list
		/// getters. SetMessageRead and DeleteMessage each take an IInboxMessage, and
		/// MarkAllMessagesRead takes none. Read this property again after calling them rather than
		/// relying on a list fetched earlier, since the interface gives no guarantee that an
		/// earlier list reflects later calls.
		/// </summary>
		global::System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage> Messages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getMessages' and count(parameter)=0]"
			[Register ("getMessages", "()Ljava/util/List;", "GetGetMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getReadMessageCount with signature ()I. The related members in this interface
		/// are SetMessageRead, which takes one IInboxMessage, and MarkAllMessagesRead, which takes
		/// no arguments.
		/// </summary>
		int ReadMessageCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getReadMessageCount' and count(parameter)=0]"
			[Register ("getReadMessageCount", "()I", "GetGetReadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getReadMessages. Like the other list getters it crosses JNI as a raw
		/// java.util.List and is typed IList&lt;IInboxMessage&gt; in C#. It is one of four list and
		/// count pairs (all, read, unread, deleted) that follow the same pattern. The handler name
		/// in each Register attribute's third argument must exist on IInboxMessageManagerInvoker.
		/// </summary>
		global::System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage> ReadMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getReadMessages' and count(parameter)=0]"
			[Register ("getReadMessages", "()Ljava/util/List;", "GetGetReadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getUnreadMessageCount with signature ()I. A Java int and a C# int are both
		/// 32-bit signed, so the value cannot overflow when it crosses over.
		/// </summary>
		int UnreadMessageCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getUnreadMessageCount' and count(parameter)=0]"
			[Register ("getUnreadMessageCount", "()I", "GetGetUnreadMessageCountHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		/// <summary>
		/// Bound to getUnreadMessages. The listener types used by the methods below are separate
		/// interfaces declared in this file. Their JNI names use $ because InboxRefreshListener and
		/// InboxResponseListener are nested inside InboxMessageManager on the Java side.
		/// </summary>
		global::System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage> UnreadMessages {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='getUnreadMessages' and count(parameter)=0]"
			[Register ("getUnreadMessages", "()Ljava/util/List;", "GetGetUnreadMessagesHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='deleteMessage' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.inbox.InboxMessage']]"
		[Register ("deleteMessage", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetDeleteMessage_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void DeleteMessage (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='markAllMessagesRead' and count(parameter)=0]"
		[Register ("markAllMessagesRead", "()V", "GetMarkAllMessagesReadHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void MarkAllMessagesRead ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='refreshInbox' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.inbox.InboxMessageManager.InboxRefreshListener']]"
		[Register ("refreshInbox", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener;)V", "GetRefreshInbox_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxRefreshListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void RefreshInbox (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='registerInboxResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.inbox.InboxMessageManager.InboxResponseListener']]"
		[Register ("registerInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetRegisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void RegisterInboxResponseListener (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='setMessageRead' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.inbox.InboxMessage']]"
		[Register ("setMessageRead", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessage;)V", "GetSetMessageRead_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessage_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void SetMessageRead (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager']/method[@name='unregisterInboxResponseListener' and count(parameter)=1 and parameter[1][@type='com.salesforce.marketingcloud.messages.inbox.InboxMessageManager.InboxResponseListener']]"
		[Register ("unregisterInboxResponseListener", "(Lcom/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener;)V", "GetUnregisterInboxResponseListener_Lcom_salesforce_marketingcloud_messages_inbox_InboxMessageManager_InboxResponseListener_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInvoker, MarketingCloudSdk.Droid")]
		void UnregisterInboxResponseListener (Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListener p0);

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager.InboxRefreshListener']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxRefreshListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListenerInvoker")]
	public interface IInboxMessageManagerInboxRefreshListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager.InboxRefreshListener']/method[@name='onRefreshComplete' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("onRefreshComplete", "(Z)V", "GetOnRefreshComplete_ZHandler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxRefreshListenerInvoker, MarketingCloudSdk.Droid")]
		void OnRefreshComplete (bool p0);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager.InboxResponseListener']"
	[global::Android.Runtime.Register ("com/salesforce/marketingcloud/messages/inbox/InboxMessageManager$InboxResponseListener", "", "Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListenerInvoker")]
	public interface IInboxMessageManagerInboxResponseListener : global::Android.Runtime.IJavaObject {
		
		// Metadata.xml XPath method reference: path="/api/package[@name='com.salesforce.marketingcloud.messages.inbox']/interface[@name='InboxMessageManager.InboxResponseListener']/method[@name='onInboxMessagesChanged' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.salesforce.marketingcloud.messages.inbox.InboxMessage&gt;']]"
		[Register ("onInboxMessagesChanged", "(Ljava/util/List;)V", "GetOnInboxMessagesChanged_Ljava_util_List_Handler:Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessageManagerInboxResponseListenerInvoker, MarketingCloudSdk.Droid")]
		void OnInboxMessagesChanged (global::System.Collections.Generic.IList<Com.Salesforce.Marketingcloud.Messages.Inbox.IInboxMessage> p0);
	}

}
