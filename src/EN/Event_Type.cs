/*
 * Internal enum of explicit hex codes for subscribe, unsubscribe and route events.
 */
namespace EN
{
enum Event_Type
{
    ET_SUBSCRIBE_EVENT = 0x20,
    ET_UNSUBSCRIBE_EVENT = 0x21,
    ET_ROUTE_EVENT = 0x22
};

}
