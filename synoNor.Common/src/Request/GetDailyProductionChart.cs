/*
 * Holds a date range, furncae and shift text, entity and plant as daily production chart filters.
 */
using System;

namespace synoNor.Common.Models.Request
{
    public class GetDailyProductionChart
    {
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string furncae { get; set; }
        public string shift { get; set; }
        public int entityId { get; set; }
        public string plantId { get; set; }
    }
}
