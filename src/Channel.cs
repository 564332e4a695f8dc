/// <summary>
/// Pairs a communication ID with a code, both starting at 0.
/// </summary>
public class Channel
{
    public int CommunicationId { get; set; }
    public int Code { get; set; }

    public Channel()
	{
		this.Code = 0;
		this.CommunicationId = 0;
	}
}
