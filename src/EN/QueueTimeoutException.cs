/*
 * Defines an exception for a timed-out queue wait; its only constructor fixes the message, so no
 * custom text or inner exception can be passed.
 */
using System;
using System.Windows.Forms;
using EN;

namespace EN
{

public class QueueTimeoutException: Exception
{
    public QueueTimeoutException()
        : base("Queue method timed out on wait.")
    {

    }
}

}
