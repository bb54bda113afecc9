using Chat.Core.Model;

namespace Chat.Core.Services
{
	/// <summary>
	/// Ag session data.
	/// </summary>
	public class AgSessionData
	{

		/// <summary>
		/// SessionId and Ended are not set here, so they start as null and false.
		/// </summary>
		public AgSessionData (CallAgState state)
		{
			State = state;
		}

		/// <summary>
		/// Идентификатор сессии
		/// </summary>
		public string SessionId {get;set;}

		/// <summary>
		/// Состояние в котором закончили
		/// </summary>
		public CallAgState State {get;set;}

		/// <summary>
		/// Был ли закончен диалог
		/// </summary>
		public bool Ended { get; set; }
	}
}
