/*
 * Defines a suspendable continuation: suspending with a long value, resuming or resetting,
 * querying whether it is new, pending or resumed, and carrying an attached object.
 */
using global::System;

namespace org.mortbay.util.ajax
{
    public interface Continuation
    {

        bool suspend(long l);
        void resume();
        void reset();
        bool isNew();
        bool isPending();
        bool isResumed();
        object getObject();
        void setObject(object obj);
    }
}
